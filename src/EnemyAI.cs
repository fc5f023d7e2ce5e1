/*
 * Enemy soldier behaviour. After a random start delay and a one-second lookup of the Player-tagged
 * object, Update measures the distance to the player each frame and runs EnemyAIDesign while
 * Health is above zero. The decision routine turns the enemy toward the player and starts the
 * repeating JustFire coroutine, either when isFire is set or when a ray from EYE reaches the
 * player. When that ray is blocked, it stops all coroutines. isEngage keeps the fire loop running
 * and isEnemySpoted keeps a second loop from starting. Animator bools isFiring, suspicious and
 * crouch drive the visible states, and the public methods toggle children 0 and 1 of Bullet.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour
{
    /// <summary>
    /// Stays null until FindPlayer runs one second after Start, and Update does no AI work until
    /// then.
    /// </summary>
    private Transform Player;

    public GameObject BulletInstance;
    private float PlayerDistance;
    /// <summary>
    /// When true, EnemyAIDesign skips the distance and sight checks and engages straight away.
    /// </summary>
    public bool isFire;
    /// <summary>
    /// Loop condition of JustFire; clearing it ends the loop at its next check, after the current
    /// waits finish.
    /// </summary>
    private bool isEngage;
    /// <summary>
    /// Set once a JustFire loop is started and cleared when sight is lost, so repeated frames in
    /// range do not start extra loops.
    /// </summary>
    private bool isEnemySpoted;
    private Quaternion Rotation;
    [HideInInspector]
    public float Health;
    public GameObject BodyCollider;
    public GameObject HeadCollider;
    public GameObject EYE;
    public GameObject Bullet;
    bool isStartDelayOver;
    void Awake()
    {
        isStartDelayOver = false;
        // Detaches the enemy from any parent so its transform no longer follows that parent.
        transform.parent = null;
    }
	void Start ()
    {
        // Staggers when each enemy starts acting, e.g. a roll of 1.7 keeps this enemy idle for its
        // first 1.7 seconds.
        float randomtime = Random.Range(0, 2.5f);
        Invoke("EndStartDelay", randomtime);
        Invoke("FindPlayer", 1);

        print(this.gameObject.layer);
        Health = 100;
        isFire = false;
        isEnemySpoted = false;
	}
    void EndStartDelay()
    {
        isStartDelayOver = true;
    }
    void FindPlayer()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
    }
	void Update ()
    {
        if (Player != null)
            PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);

        // All three gates must hold: alive, player found, and start delay finished.
        if (Health > 0 && Player != null && isStartDelayOver == true)
            EnemyAIDesign();
        
            
	}

    /// <summary>
    /// Chooses behaviour by distance band: from 50 up it clears all animator flags, below 10 it
    /// does nothing, and from 10 to under 50 it casts a sight ray. Because distances under 25 take
    /// the first inner branch, the else-if only sees 25 to 50; e.g. at 30 with clear sight, a
    /// standing player triggers firing and a crouching one only suspicion.
    /// </summary>
    void EnemyAIDesign()
    {
        if (isFire == true)
        {
            LookToPlayer();
            

            isEngage = true;
            if (!isEnemySpoted)
                StartCoroutine(JustFire());
            isEnemySpoted = true;

        }
        else
        {
            if (PlayerDistance < 50)
            {
                if (PlayerDistance < 10)
                {
                }
                else
                {
                    RaycastHit hit;
                    // Aims 1.5 units above the player's pivot, measured from the EYE object rather
                    // than the enemy's own origin.
                    Vector3 aimDirection = Player.transform.position + new Vector3(0, 1.5f, 0) - EYE.transform.position;
                    Debug.DrawRay(EYE.transform.position, aimDirection * 100, Color.green);

                    StartCoroutine(Suspicious());
                    
                    LookToPlayer();

                    // Sight is limited to 50 units, and the first collider hit decides it, so any
                    // object between EYE and the player counts as lost sight.
                    if (Physics.Raycast(EYE.transform.position, aimDirection, out hit, 50))
                    {
                        Debug.DrawLine(EYE.transform.position, hit.point, Color.red);
                        if (hit.collider.gameObject.tag == "Player")
                        {
                            if (PlayerDistance < 25)
                            {
                                LookToPlayer();
                                isEngage = true;
                                if (!isEnemySpoted)
                                {
                                    StartCoroutine(JustFire());
                                    isEnemySpoted = true;
                                }
                             
                                

                            }
                            else if (PlayerDistance >= 20 && PlayerDistance <= 50)
                            {

                                // Reads the crouch state from the player's vp_FPInput component,
                                // so that component must be on the Player-tagged object.
                                if (Player.gameObject.GetComponent<vp_FPInput>().isCrouch == true)
                                {
                                    if (!isEnemySpoted)
                                    {
                                        StartCoroutine(Suspicious());
                                    }
                                }
                                else if (isFire == true)
                                    LookToPlayer();
                                else if (!isEnemySpoted)
                                {
                                    isEngage = true;
                                    StartCoroutine(JustFire());
                                    isEnemySpoted = true;
                                }
                            }
                        }
                        else
                        {
                            // Out of sight, the running coroutines are stopped and clearing
                            // isEnemySpoted lets a new JustFire loop start later.
                            isEngage = false;
                            isEnemySpoted = false;


                            // Also cancels the Suspicious and SuspiciousAndRelax chain, so the
                            // suspicious flag set below is not cleared later by those timers.
                            StopAllCoroutines();
                            GetComponent<Animator>().SetBool("isFiring", false);

                            GetComponent<Animator>().SetBool("suspicious", true);
                            GetComponent<Animator>().SetBool("crouch", false);


                        }

                    }


                }
            }
            else
            {
                
                // Only the animator flags are reset here; running coroutines and isEngage are left
                // as they are.
                GetComponent<Animator>().SetBool("isFiring", false);
                GetComponent<Animator>().SetBool("suspicious", false);
                GetComponent<Animator>().SetBool("crouch", false);
            }
        }
            
    }
    /// <summary>
    /// Sets suspicious, then after 5 seconds hands off to SuspiciousAndRelax, which clears it 5
    /// seconds later, about 10 seconds in all.
    /// </summary>
    IEnumerator Suspicious()
    {
        GetComponent<Animator>().SetBool("suspicious", true);
        yield return new WaitForSeconds(5f);
        StartCoroutine(SuspiciousAndRelax());

    }
    /// <summary>
    /// Raises suspicion, then after 5 seconds turns on isEngage and starts the fire loop without
    /// checking isEnemySpoted.
    /// </summary>
    IEnumerator SuspiciousAndFire()
    {
        GetComponent<Animator>().SetBool("suspicious", true);
        yield return new WaitForSeconds(5f);
        isEngage = true;
        StartCoroutine(JustFire());
        
    }
    IEnumerator SuspiciousAndRelax()
    {
        yield return new WaitForSeconds(5f);
        GetComponent<Animator>().SetBool("suspicious", false);

        
    }
    /// <summary>
    /// Each pass takes 10.5 seconds: firing is set, crates are listed before the 7.5 second wait,
    /// then the enemy crouches if any listed crate is within 5 units, then waits 3 seconds more.
    /// Crates tagged during the wait are not in that pass's list.
    /// </summary>
    IEnumerator JustFire()
    {
        while(isEngage)
        {
            GetComponent<Animator>().SetBool("crouch", false);
            GetComponent<Animator>().SetBool("isFiring", true);
            GameObject[] crates = GameObject.FindGameObjectsWithTag("crate");
            yield return new WaitForSeconds(7.5f);
            foreach(GameObject crate in crates)
            {
                if(Vector3.Distance(crate.transform.position,transform.position)<5f)
                {
                    GetComponent<Animator>().SetBool("crouch", true);
                }
            }
            yield return new WaitForSeconds(3f);
        }
    }
   

    /// <summary>
    /// Eases toward the player by a fraction of the remaining turn each frame, e.g. at 60 fps about
    /// 0.13 of the way. Pitch is included because the full 3D offset is used.
    /// </summary>
    void LookToPlayer()
    {
        Rotation = Quaternion.LookRotation(Player.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, Rotation, Time.deltaTime * 8f);
    }

    /// <summary>
    /// Uses the same 1.5-unit aim and 50-unit ray as the sight check. Any hit turns on child 0 of
    /// Bullet, and MuzzleClose turns it off again.
    /// </summary>
    public void FireAtPlayer()
    {
        Vector3 aimDirection = Player.transform.position + new Vector3(0, 1.5f, 0) - EYE.transform.position;

        RaycastHit hit;
        if (Physics.Raycast(EYE.transform.position, aimDirection, out hit, 50))
        {
           

            Debug.DrawLine(EYE.transform.position, hit.point, Color.red);
            Bullet.transform.GetChild(0).gameObject.SetActive(true);
           
            if (hit.collider.gameObject.tag == "Player")
            {
              

            }

        }


    }
    public void MuzzleClose()
    {
        Bullet.transform.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// Child 1 of Bullet is paired with openFire; both indices must exist under Bullet.
    /// </summary>
    public void FireClose()
    {
        Bullet.transform.GetChild(1).gameObject.SetActive(false);
    }
    public void openFire()
    {
        Bullet.transform.GetChild(1).gameObject.SetActive(true);
    }
   
}
