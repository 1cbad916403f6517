/*
 * Spawns Nb blocks around its position and holds them in place with MaxDrag and no gravity. After
 * TimeBeforeDragToZero seconds it releases them all at once by restoring drag and turning gravity
 * on. Spawn runs in Start and again whenever ForceSpawn is set; each block takes the next id from
 * the SceneParam on the object named Code and is counted there.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockSpawner : MonoBehaviour {

    public GameObject       Block;
    public int              Nb;
    public float            TimeBeforeDragToZero;
    private float           Timer;
    /// <summary>
    /// Drag the block prefab had when instantiated; the value read from the last block spawned is
    /// what every held block receives on release.
    /// </summary>
    private float           Drag;
    public bool             TargetableBlock;
    public float            MaxDrag;
    /// <summary>
    /// Becomes true once the held blocks have been released, so the release happens once per spawn.
    /// </summary>
    private bool            DragApplied;
    public bool             ForceSpawn;
    public float            SpeedDiminutionFactor;
    public float            SizeRatio = 1f;
    public float            RandomSpawnOffset = 0.2f;
    private List<GameObject>ObjectsCreated = new List<GameObject>();
	// Use this for initialization
	void Start () {
        Spawn();
	}
	
	// Update is called once per frame
	void Update () {
        if (ForceSpawn)
            Spawn();

	    if (Time.time - Timer > TimeBeforeDragToZero && !DragApplied)
        {
            DragApplied = true;
            foreach (GameObject G in ObjectsCreated)
            {
                G.rigidbody.drag = Drag;
                G.rigidbody.useGravity = true;
            }
        }
	}
    void Spawn()
    {
        // Blocks of an earlier spawn that are not released yet stay in the list and drop with
        // these.
        if (DragApplied)
            ObjectsCreated.Clear();
        DragApplied = false;
        ForceSpawn = false;
        


        SceneParam Param = GameObject.Find("Code").GetComponent<SceneParam>();
        for (int i = 0; i < Nb; i++)
        {

            float X = Random.Range(-RandomSpawnOffset, RandomSpawnOffset);
            float Y = Random.Range(-RandomSpawnOffset, RandomSpawnOffset);
            float Z = Random.Range(-RandomSpawnOffset, RandomSpawnOffset);
            Vector3 Offset = new Vector3(X, Y, Z);
            


            GameObject Acorn = Instantiate(Block, transform.position + Offset, Quaternion.Euler(Vector3.zero)) as GameObject;
            // Id takes the running AcornPotentiallyCheckable count before it is incremented below,
            // so blocks from every spawner sharing that SceneParam get consecutive ids.
            Acorn.GetComponent<Acorn>().Id = Param.AcornPotentiallyCheckable;
            
            // A block with a SphereCollider must carry a GrowingSphereCollider; any other block
            // must carry a GrowingCubeCollider.
            if(Acorn.GetComponent<SphereCollider>() != null)
                Acorn.GetComponent<GrowingSphereCollider>().SpeedDiminutionFactor = SpeedDiminutionFactor;
            else
                Acorn.GetComponent<GrowingCubeCollider>().SpeedDiminutionFactor = SpeedDiminutionFactor;

            if (!TargetableBlock)
                Acorn.layer = 14;

            Acorn.transform.localScale *= SizeRatio;

            Drag = Acorn.rigidbody.drag;
            Acorn.rigidbody.useGravity = false;
            Acorn.rigidbody.drag = MaxDrag;

            Param.AcornPotentiallyCheckable++;
            Param.NbAcorn++;

            // Mass is the cube of the scaled X size, so SizeRatio 2 on a block of scale 1 gives
            // mass 8.
            Acorn.rigidbody.mass = Mathf.Pow(Acorn.transform.localScale.x, 3);
            Timer = Time.time;
            ObjectsCreated.Add(Acorn);

            // Reparents the spawner under each new block in turn, so after the loop it is a child
            // of the last block created.
            transform.parent = Acorn.transform;
        }
    }
}
