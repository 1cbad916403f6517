/*
 * Performs the click response of an interactive level object, selected by Type: shattering it into
 * debris, toggling a fan, flipping a wood cross, toggling one or several traps, or cycling the
 * three outlets of an AcornSorter on the same object. Action is the single entry point. Each
 * branch looks up the AudioManager on the object tagged Manager, plays clips from Sounds at the
 * main camera and spawns prefabs from Particles by index, so those lists must hold as many entries
 * as the chosen branch reads. The Nothing type does no work beyond setting FirstClick.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionOnClick : MonoBehaviour {
    
    public enum ActionType
    {
        Destroy,
        ActivateFan,
        WoodCross,
        Trap,
        Nothing,
        SorterSwitch,
        TrapInChildren
    }

    public enum DestroyType
    {
        Debris,
        Dementelement
    }
    /// <summary>
    /// Selects the branch Action runs; each branch expects its matching component (WoodCross, Trap,
    /// AcornSorter) or children (FanTrigger, Model, TrapOneSlap, the arrow markers) to exist.
    /// </summary>
    public ActionType Type;
    /// <summary>
    /// Air particle system of the fan, replaced each time the fan is turned on and stopped when it
    /// is turned off, so turning a fan off requires this to be assigned.
    /// </summary>
    public GameObject ParticleAir;

    /// <summary>
    /// Set to true on every call to Action and never cleared here, so it records that at least one
    /// click has happened.
    /// </summary>
    public bool FirstClick;
    public DestroyType Destroytype;
    public List<GameObject> Particles = new List<GameObject>();
    public List<AudioClip>  Sounds    = new List<AudioClip>();
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Action()
    {
        FirstClick = true;
        if (Type == ActionType.Destroy)
        {
            AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
            float Pitch = Random.Range(0.8f, 1.2f);
            AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.5f, Pitch);
            

            // If the Hand still points at this object, its pointer is reset before the object goes
            // away.
            if (GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().PointedObject == gameObject)
                GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().ResetPointing();
            
            // Unity defers the destruction to the end of the frame, so the transform and
            // BoxCollider read below are still available for the debris setup.
            Destroy(gameObject);
            // Debris spawns five random chunks sized from the BoxCollider; the other mode replaces
            // each Model child with one chunk matching that child's pose and scale.
            if (Destroytype == DestroyType.Debris)
            {
                Instantiate(Particles[0], transform.position, Quaternion.Euler(new Vector3(90, 0, 0)));
                // 5 Debris in the cube
                for (int j = 0; j < 5; j++)
                {
                    // The X extent is capped at 4: for a box of size (6, 2, 2), XSize becomes 4
                    // and each chunk gets scale (2, 1, 1).
                    float XSize = GetComponent<BoxCollider>().size.x;
                    if (XSize > 4)
                        XSize = 4;

                    float YSize = GetComponent<BoxCollider>().size.y;
                    float ZSize = GetComponent<BoxCollider>().size.z;
                    float Factor = 2f;
                    float X = Random.Range(-XSize / Factor, XSize / Factor);
                    float Y = Random.Range(-YSize / Factor, YSize / Factor);
                    float Z = Random.Range(-ZSize / Factor, ZSize / Factor);
                    // V is a random offset within half the box extents, with the Z draw placed on
                    // the vertical axis; it sets the chunk's start offset, initial rotation, spin
                    // and launch velocity together, so chunks spawned farther from the centre fly
                    // faster.
                    Vector3 V = new Vector3(X, Z, Y);

                    // Rnd between 1 and 5 excluded
                    int Rnd = Random.Range(1, 5);
                    // Chunks start one local height above the object's pivot along its up axis,
                    // plus V.
                    GameObject Debrix = Instantiate(Resources.Load("Debris" + Rnd.ToString()),
                                                   transform.position + transform.up * transform.localScale.y + V,
                                                   Quaternion.Euler(V)) as GameObject;
                    Debrix.rigidbody.angularVelocity = V * 10;
                    Debrix.rigidbody.velocity = V * 5;
                    Debrix.transform.localScale = new Vector3(XSize / 2, YSize / 2, ZSize / 2);
                    // Mass is the cube of the X scale, so a chunk of scale (2, 1, 1) weighs 8.
                    Debrix.rigidbody.mass = Mathf.Pow(Debrix.transform.localScale.x, 3);
                    Debrix.layer = 12;
                }
            }
            else
            {
                List<Transform> Models = GameplayTools.FindChildrenWithTag(transform, "Model");
                foreach (Transform M in Models)
                {
                    // Each chunk copies the Model child's world position, rotation and local
                    // scale, so the object appears to come apart piece by piece, with a
                    // Particles[1] burst at every piece.
                    float XSize = M.localScale.x;
                    float YSize = M.localScale.y;
                    float ZSize = M.localScale.z;
                    float Factor = 2f;
                    float X = Random.Range(-XSize / Factor, XSize / Factor);
                    float Y = Random.Range(-YSize / Factor, YSize / Factor);
                    float Z = Random.Range(-ZSize / Factor, ZSize / Factor);
                    Vector3 V = new Vector3(X, Z, Y);

                    Instantiate(Particles[1], M.position, Quaternion.Euler(new Vector3(90, 0, 0)));
                    GameObject Debrix = Instantiate(Resources.Load("Debris"),M.position,
                                                   Quaternion.Euler(M.rotation.eulerAngles)) as GameObject;
                    Debrix.rigidbody.angularVelocity = V * 5;
                    Debrix.rigidbody.velocity = V * 5;
                    Debrix.transform.localScale = new Vector3(XSize, YSize, ZSize);
                    Debrix.rigidbody.mass = Mathf.Pow(Debrix.transform.localScale.x, 3);
                    Debrix.layer = 12;
                }
            }
        }
        else if (Type == ActionType.ActivateFan)
        {
            AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
            // Toggles the fan on its "FanTrigger" child. Turning off stops the existing air
            // particles; turning on destroys them and creates a new system.
            if (gameObject.transform.FindChild("FanTrigger").GetComponent<AcornFan>().On)
            {
                gameObject.transform.FindChild("FanTrigger").GetComponent<AcornFan>().On = false;
                AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.5f, 1);

                // Raising angular drag to 5 lets the Model's spin slow down under physics instead
                // of being set to zero.
                GameplayTools.FindChildrenWithTag(transform, "Model")[0].rigidbody.angularDrag = 5;
                // The system is only stopped, not destroyed, so it stays assigned until the fan is
                // turned on again.
                ParticleAir.GetComponent<ParticleSystem>().Stop();
            }
            else
            {
                // Any previous air system is destroyed before a new one is spawned 0.8 units up
                // the fan's axis, so at most one exists at a time.
                if (ParticleAir != null) Destroy(ParticleAir);
                ParticleAir = Instantiate(Particles[0],
                                          transform.position + transform.up * 0.8f,
                                          Quaternion.Euler(transform.rotation.eulerAngles)) as GameObject;

                // Aims the system's forward axis at a point one unit below the fan's pivot, that
                // is straight down the fan's up axis.
                ParticleAir.transform.LookAt(transform.position - transform.up);


                gameObject.transform.FindChild("FanTrigger").GetComponent<AcornFan>().On = true;
                AudioComponent.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.5f, 1);

                // Drag is cleared and the angular velocity cap raised to 20 before a spin of 20
                // around the fan's up axis is set, so the spin is not clipped by a lower cap and
                // does not decay.
                GameplayTools.FindChildrenWithTag(transform, "Model")[0].rigidbody.angularDrag = 0f;
                GameplayTools.FindChildrenWithTag(transform, "Model")[0].rigidbody.maxAngularVelocity = 20f;
                GameplayTools.FindChildrenWithTag(transform, "Model")[0].rigidbody.angularVelocity = transform.up * 20;
            }
        }
        else if (Type == ActionType.WoodCross)
        {
            AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();

            // The clip reflects the direction before the flip: Way 1 plays Sounds[0], anything
            // else Sounds[1]; multiplying by -1 then alternates Way between 1 and -1.
            if (GetComponent<WoodCross>().Way == 1)
                AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 1f, 1);
            else
                AudioComponent.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 1f, 1);

            Instantiate(Particles[0], transform.position, Quaternion.Euler(new Vector3(90, 0, 0)));
            GetComponent<WoodCross>().Way *= -1;
        }
        else if (Type == ActionType.Trap)
        {
            AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
            // Sound and particles depend on the state before the toggle: an open trap plays
            // Sounds[0] as it closes, while a closed one plays Sounds[1] and spawns Particles[0]
            // as it opens.
            if (GetComponent<Trap>().Open) // Close
                AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 1f, 1);
            else
                AudioComponent.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 1f, 1);


            if(!GetComponent<Trap>().Open)
                Instantiate(Particles[0], transform.position, Quaternion.Euler(new Vector3(90, 0, 0)));

            GetComponent<Trap>().Open = !GetComponent<Trap>().Open;
        }
        else if (Type == ActionType.TrapInChildren)
        {
            AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
            // Every child named TrapOneSlap is toggled on its own, with particles only at those
            // that open.
            foreach (Transform obs in GameplayTools.FindChildrenByName(transform, "TrapOneSlap"))
            {
                if (!obs.gameObject.GetComponent<Trap>().Open)
                    Instantiate(Particles[0], obs.transform.position, Quaternion.Euler(new Vector3(90, 0, 0)));

                obs.gameObject.GetComponent<Trap>().Open = !obs.gameObject.GetComponent<Trap>().Open;
            }

            // Unlike the Trap branch, the clip is chosen from the state after the toggle, read
            // from the first TrapOneSlap found: Sounds[0] when it is now open, Sounds[1] when it
            // is now closed.
            if(GameplayTools.FindChildByName(transform,"TrapOneSlap").gameObject.GetComponent<Trap>().Open)
                AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 1f, 1);
            else
                AudioComponent.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 1f, 1);


        }
        else if (Type == ActionType.SorterSwitch)
        {
            AudioManager AudioComponent = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
            AudioComponent.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 1f, 1);


            
            // Rotates the three prefab slots of the AcornSorter on this object: First takes
            // Second's prefab, Second takes Third's and Third takes the old First, so slots A, B,
            // C become B, C, A and each kind of ball goes to a different outlet.
            GameObject Temp = GetComponent<AcornSorter>().FirstGameObject;
            GetComponent<AcornSorter>().FirstGameObject = GetComponent<AcornSorter>().SecondGameObject;
            GetComponent<AcornSorter>().SecondGameObject = GetComponent<AcornSorter>().ThirdGameObject;
            GetComponent<AcornSorter>().ThirdGameObject = Temp;


            // Visual rotation
            Quaternion Q = transform.FindChild("VignetteFleche_Jaune").rotation;
            Vector3 V = transform.FindChild("VignetteFleche_Jaune").position;
            // The arrow markers rotate the same way by exchanging world poses: Jaune takes Bleu's
            // rotation and position, Bleu takes Rouge's, and Rouge takes Jaune's pose saved in Q
            // and V.
            transform.FindChild("VignetteFleche_Jaune").rotation = transform.FindChild("VignetteFleche_Bleu").rotation;
            transform.FindChild("VignetteFleche_Jaune").position = transform.FindChild("VignetteFleche_Bleu").position;
            transform.FindChild("VignetteFleche_Bleu").rotation = transform.FindChild("VignetteFleche_Rouge").rotation;
            transform.FindChild("VignetteFleche_Bleu").position = transform.FindChild("VignetteFleche_Rouge").position;
            transform.FindChild("VignetteFleche_Rouge").rotation = Q;
            transform.FindChild("VignetteFleche_Rouge").position = V;


            // One particle prefab is spawned at each arrow's new position: Particles[1] at Jaune,
            // Particles[2] at Bleu and Particles[0] at Rouge.
            Instantiate(Particles[1], transform.FindChild("VignetteFleche_Jaune").position, Quaternion.Euler(Vector3.zero));
            Instantiate(Particles[2], transform.FindChild("VignetteFleche_Bleu").position, Quaternion.Euler(Vector3.zero));
            Instantiate(Particles[0], transform.FindChild("VignetteFleche_Rouge").position, Quaternion.Euler(Vector3.zero));

        }
    }
}
