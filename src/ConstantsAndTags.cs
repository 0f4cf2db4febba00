using UnityEngine;

public class ConstantsAndTags
{
    // TAGS
    public static string PLAYER_TAG = "Player";
    /// <summary>
    /// Tag strings must match the project's tag names exactly; CompareTag on an undefined tag fails
    /// at runtime.
    /// </summary>
    public static string PLAYER_BODY_TAG = "playerBody";
    public static string ENEMY_TAG = "enemy";
    public static string ENEMY_PLATEFORM="enemyPlateform";
    public static string PLATEFORM_TAG = "plateform";
    public static string COIN_TAG = "coin";
    public static string ROCK_TAG = "rock";             // Rock Tag
    public static string COIN_BUNCH_TAG = "coin_bunch"; // Coin Bunch Tag
    public static string SKATE_BOARD_TAG="skateBoard";// skate Board Power Up Tag
    public static string GAP="gap";// gap between two pletforms

    // Sound Effects
    public static string SOUND_BUTTON_CLICK="buttonClick";  // Button Click
    /// <summary>
    /// Sound names are looked up by AudioManager, so each must match a clip name it knows.
    /// </summary>
    public static string SOUND_ATTACK="attack"; //attack kill the enemy
    public static string SOUND_SANTA_DIE_WITH_ENEMY="santaEnemyDie";//santa die by enemy
    public static string SOUND_SANTA_DIE_HEAD_ROCK="santaHeadRoackDie"; //santa die because he collide roack or wall
    public static string SOUND_ENEMY_DIE="enemyDeath"; //enemy killed by santa
    /// <summary>
    /// Used as the sound name for a fast run despite the coin-bunch note.
    /// </summary>
    public static string SOUND_SANTA_FAST_RUN="santaSpeed";// pick the coin bouch
    public static string SOUND_MENU_MUSIC_LOOP="startGameMusic";// menu loop music
    public static string SOUND_IN_GAME_SOUND="gamePlayMusic";// main game sound
    public static string SOUND_COIN="coin";// coin fall and recycle sound


    // URL
    public static  string APP_URL="https://play.google.com/store/apps/details?id=com.example.runnergame";
}
