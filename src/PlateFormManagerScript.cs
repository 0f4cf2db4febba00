using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the platform pieces from the pool end to end, starting at this object's position, and
/// recycles the ones Santa has passed so the ground never runs out.
/// </summary>
public class PlateFormManagerScript : MonoBehaviour
{

    private static PlateFormManagerScript plateFormManagerInstance;

    // Each piece starts at its own position and is plateformLength long.
    public GameObject plateformPrefab;
    public GameObject enemyPlateformPrefab;
    public GameObject rockPlateformPrefab;
    public float plateformLength = 20;
    public int noOfPlateforms = 4;

    private List<GameObject> laidPlateforms = new List<GameObject>();

    void Awake()
    {
        plateFormManagerInstance = this;
    }

    public static PlateFormManagerScript Instance
    {
        get
        {
            return plateFormManagerInstance;
        }
    }

    // Lays the pieces behind the menus, so Santa stands on ground.
    void Start()
    {
        ResetPlateforms();
    }

    // Update is called once per frame
    void Update()
    {
        if (!CharacterScript.Instance.IsSantaDie
            && CharacterScript.Instance.PlayerPosition.x > laidPlateforms[0].transform.position.x + plateformLength)
        {
            PoolManager.Instance.ReCycleGameObject(laidPlateforms[0]);
            laidPlateforms.RemoveAt(0);
            LayPlateform(GetRandomPlateform());
        }
    }

    /**
     * Recycle all pieces and lay them again from the start: a plain one under Santa, then random ones
     * 
     * 
     */
    public void ResetPlateforms()
    {
        PoolManager.Instance.RecycleAllGameObject();
        laidPlateforms.Clear();
        LayPlateform(plateformPrefab);
        for (int i = 1; i < noOfPlateforms; i++)
        {
            LayPlateform(GetRandomPlateform());
        }
    }

    private GameObject GetRandomPlateform()
    {
        GameObject[] plateforms = { plateformPrefab, enemyPlateformPrefab, rockPlateformPrefab };
        return plateforms[Random.Range(0, plateforms.Length)];
    }

    /**
     * Take a piece of that kind from the pool and lay it after the last one
     * 
     * 
     */
    private void LayPlateform(GameObject prefab)
    {
        Vector3 position = transform.position;
        if (laidPlateforms.Count > 0)
        {
            position = laidPlateforms[laidPlateforms.Count - 1].transform.position + Vector3.right * plateformLength;
        }
        GameObject plateform = PoolManager.Instance.GetObjectFromPool(prefab);
        plateform.transform.position = position;
        plateform.SetActive(true);
        laidPlateforms.Add(plateform);
    }
}
