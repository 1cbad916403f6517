/*
 * Drives a rotating sorter that ejects queued balls one at a time through one of three outlets,
 * chosen by which prefab each ball was cloned from. Every frame RotateTo turns the tagged Model
 * child toward the angle for the ball at the head of Balls. Every SortTime seconds Sort moves that
 * ball to its outlet, launches it and removes it from the queue. Outlet positions are cached world
 * positions of the FirstOut, SecondOut and ThirdOut children, read in Start and again whenever
 * refresh is set.
 */
using System.Collections.Generic;
using UnityEngine;
public class AcornSorter : MonoBehaviour {
    /// <summary>
    /// Target z rotation of the Model in degrees: 0 for the first kind, 270 for the second, 90 for
    /// the third, and 0 when the queue is empty.
    /// </summary>
    private float         Angle;
    public  GameObject    FirstGameObject;
    public  GameObject    SecondGameObject;
    public  GameObject    ThirdGameObject;
    public  float         SortTime; // in second
    public  bool          refresh;
    public  float         Timer;
    public  float         Force;
    public  Vector3       FirstOut;
    public  Vector3       SecondOut;
    public  Vector3       ThirdOut;
    public  float         speed = 0.15f;
    public  List<GameObject> Particles = new List<GameObject>();
    public  List<AudioClip>  Sounds    = new List<AudioClip>();

    /// <summary>
    /// Half-width of the random jitter along world X added to an ejected ball's position, so a ball
    /// appears anywhere from 0.1 left to 0.1 right of its outlet.
    /// </summary>
    private float RndXOffSet = 0.1f;
    /// <summary>
    /// Queue of balls waiting to be sorted; only the element at index 0 is ever examined, and it is
    /// removed once Sort has handled it.
    /// </summary>
    public  List<GameObject> Balls = new List<GameObject>();
	// Use this for initialization
	void Start () {
        FirstOut  = transform.FindChild("FirstOut").transform.position;
        SecondOut = transform.FindChild("SecondOut").transform.position;
        ThirdOut  = transform.FindChild("ThirdOut").transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        RotateTo();
        if (refresh)
            Refresh();
        
        // Timer is reset even when Sort finds the queue empty, so a newly queued ball can wait up
        // to a full SortTime before it is ejected.
        if (Time.time - Timer > SortTime)
        {
            Sort();
            Timer = Time.time;
        }
        

	}
    void Refresh()
    {
        // The flag is cleared first so the child lookups run once per request; the cached outlets
        // are world positions, so they no longer match the children after the sorter moves until
        // refresh is set again.
        refresh = false;
        FirstOut  = transform.FindChild("FirstOut").transform.position;
        SecondOut = transform.FindChild("SecondOut").transform.position;
        ThirdOut  = transform.FindChild("ThirdOut").transform.position;
    }
    void Sort()
    {
        if (Balls.Count == 0)
            return;

        Transform Model         = GameplayTools.FindChildrenWithTag(transform, "Model")[0];
        float     XRnd          = Random.Range(-RndXOffSet, RndXOffSet);
        Vector3   Debiassage    = new Vector3(XRnd, 0, 0);

        GameObject ToSort = Balls[0];
        AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
        float Rnd = Random.Range(0.8f, 1.2f);
        AudioComponent.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.25f, Rnd);

        // Matching relies on the "(Clone)" suffix Unity appends to instantiated copies, so the
        // ball must be a direct clone of one of the three prefabs; a ball matching none is still
        // removed below, and the Shoot animation still plays, without the ball being moved.
        if (ToSort.name == FirstGameObject.name + "(Clone)")
        {
            ToSort.transform.position = FirstOut + Debiassage;
            Instantiate(Particles[0], FirstOut, Quaternion.Euler(new Vector3(90, 0, 0)));
            ToSort.rigidbody.velocity = -transform.up * Force;
        }
        else if (ToSort.name == SecondGameObject.name + "(Clone)")
        {
            ToSort.transform.position = SecondOut + Debiassage;
            Instantiate(Particles[0], SecondOut , Quaternion.Euler(new Vector3(90, 0, 0)));
            ToSort.rigidbody.velocity = -transform.right * Force;
        }
        else if(ToSort.name == ThirdGameObject.name + "(Clone)")
        {
            ToSort.transform.position = ThirdOut + Debiassage;
            Instantiate(Particles[0], ThirdOut, Quaternion.Euler(new Vector3(90, 0, 0)));
            ToSort.rigidbody.velocity =  transform.right * Force;
        }

        Model.FindChild("Trieur_Sortie").GetComponent<Animation>().Stop();
        Model.FindChild("Trieur_Sortie").GetComponent<Animation>().Play("Shoot");

        Balls.Remove(ToSort);

    }
    void RotateTo()
    {
        Transform Model = GameplayTools.FindChildrenWithTag(transform, "Model")[0];
        
        // The sound plays only when the target angle changes, so two balls of the same kind in a
        // row turn the sorter silently.
        if (Balls.Count != 0)
        {
            GameObject ToSort = Balls[0];
            if (ToSort.name == FirstGameObject.name + "(Clone)" && Angle != 0)
            {
                AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
                AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.8f, 0.8f);
                Angle = 0;
            }
            else if (ToSort.name == SecondGameObject.name + "(Clone)" && Angle != 270)
            {
                AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
                AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.8f, 1f);
                Angle = 270;
            }
            else if (ToSort.name == ThirdGameObject.name +"(Clone)" && Angle != 90)
            {
                AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
                AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.8f, 1.2f);
                Angle = 90f;
            }
        }
        else
            Angle = 0;

        // Slerp covers the fraction speed of the remaining rotation each frame, so with speed 0.15
        // a turn from 0 to 90 degrees moves about 13.5 degrees on the first frame and slows as it
        // closes in, stopping once within 0.1 degrees.
        if (Mathf.Abs(Model.localRotation.eulerAngles.z - Angle) > 0.1f)
            Model.localRotation = Quaternion.Slerp(Model.localRotation, Quaternion.Euler(new Vector3(0, 0, Angle)), speed);


        
    }
}
