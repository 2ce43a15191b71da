/*
 * Drives a drag chute's Animation clips each frame from the level name, the replay state, the
 * static Deploy flag and the vehicle's lane and speed. Update picks at most one clip per frame. It
 * holds a fixed pose in the garage, in replays or before deployment. Once the chute is deployed
 * past half of TimingSystem.RaceDistance, it plays Deploy, then Out while that lane's speed in
 * Memory is above 50, then Drop when the speed falls below 50. The private chuteOut and chuteFall
 * flags record which stage has started, so a clip is not restarted every frame.
 */
using UnityEngine;

public class ChuteAnimation : MonoBehaviour
{
    // Use this for initialization
    void Start ()
	{
        chuteOut = false;
        chuteFall = false;
    }

    /// <summary>
    /// Deploy is static, so the Awake of any instance clears it for every ChuteAnimation in the
    /// scene.
    /// </summary>
    void Awake()
    {
        Deploy = false;
    }
	
	// Update is called once per frame
	void Update ()
	{
	    // While undeployed, both stage flags are cleared, so a later deployment starts again from
	    // the Deploy clip and the final chuteFall check cannot stop the animation.
	    if (!Deploy)
	    {
	        chuteOut = false;
	        chuteFall = false;
	    }

        if (Application.loadedLevelName=="_Garage")
	    {
            GetComponent<Animation>().Play("Garage");
	        GetComponent<Animation>().wrapMode = WrapMode.Once;
	    }
	    else
	        if (Deploy==false && Memory.Replay)
	        {
	            GetComponent<Animation>().Play("Track");
	            GetComponent<Animation>().wrapMode = WrapMode.Once;
	            chuteOut = false;
	            chuteFall = false;
	        }
	        else
	            if (Deploy == false && Application.loadedLevelName=="_City")
	            {
	                GetComponent<Animation>().Play("Track");
	                GetComponent<Animation>().wrapMode = WrapMode.Once;
	                chuteOut = false;
	                chuteFall = false;
	            }
	            else
                    if ((transform.position.z<TimingSystem.RaceDistance) && Memory.Replay)
	                {
	                    GetComponent<Animation>().Play("Track");
	                    GetComponent<Animation>().wrapMode = WrapMode.Once;
	                    chuteOut = false;
	                    chuteFall = false;
	                }
	                else
	                    if ((Deploy==false) && Application.loadedLevelName == "_Track")
	                    {
	                       GetComponent<Animation>().Play("Track");
	                       GetComponent<Animation>().wrapMode = WrapMode.Once;
	                    }
	
	        else
            {
                // Every stage needs z beyond half of RaceDistance: with a RaceDistance of 400,
                // nothing plays until z exceeds 200. Each branch returns after starting a clip.
                if (Deploy && (chuteOut == false))
                {
                    if (transform.position.z > 0.5f*TimingSystem.RaceDistance)
                    {
                        GetComponent<Animation>().Play("Deploy");
                        GetComponent<Animation>().wrapMode = WrapMode.Once;
                        chuteOut = true;
                        return;
                    }
                }

                // The left lane is x < 0 and reads the left speed. Out waits until the Deploy clip
                // has finished playing and is clamped on its last frame.
                if (Deploy && (Memory.VehicleSpeedLeft > 50))
                {
                    if (transform.position.x < 0)
                    {
                        if ((GetComponent<Animation>().isPlaying == false) && (chuteFall == false))
                        {
                            if (transform.position.z > 0.5f*TimingSystem.RaceDistance)
                            {
                                GetComponent<Animation>().Play("Out");
                                GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
                                chuteOut = true;
                                return;
                            }
                        }
                    }
                }

                if (Deploy && (Memory.VehicleSpeedRight > 50))
                {
                    if (transform.position.x > 0)
                    {
                        if ((GetComponent<Animation>().isPlaying == false) && (chuteFall == false))
                        {
                            if (transform.position.z > 0.5f*TimingSystem.RaceDistance)
                            {
                                GetComponent<Animation>().Play("Out");
                                GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
                                chuteOut = true;
                                return;
                            }
                        }
                    }
                }

                // Drop does not wait for the current clip, so it cuts Out off. A speed of exactly
                // 50 matches neither the Out nor the Drop test.
                if (Deploy && (Memory.VehicleSpeedLeft < 50))
                {
                    if (transform.position.x < 0)
                    {
                        if (chuteFall == false)
                        {
                            if (transform.position.z > 0.5f*TimingSystem.RaceDistance)
                            {
                                GetComponent<Animation>().Play("Drop");
                                GetComponent<Animation>().wrapMode = WrapMode.Once;
                                chuteFall = true;
                                return;
                            }
                        }
                    }
                }

                if (Deploy && (Memory.VehicleSpeedRight < 50))
                {
                    if (transform.position.x > 0)
                    {
                        if (chuteFall == false)
                        {
                            if (transform.position.z > 0.5f*TimingSystem.RaceDistance)
                            {
                                GetComponent<Animation>().Play("Drop");
                                GetComponent<Animation>().wrapMode = WrapMode.Once;
                                chuteFall = true;
                                return;
                            }
                        }
                    }
                }




                // After a drop, the animation is stopped as soon as Cord3 sinks below a height of
                // 0.1.
                if (chuteFall)
                {
                    if (Cord3.position.y < 0.1f)
                        GetComponent<Animation>().Stop();
                }
            }
    }

    public static bool Deploy = false;

    /// <summary>
    /// Set once Deploy or Out has started, so Deploy plays only once per deployment.
    /// </summary>
    private bool chuteOut;
    /// <summary>
    /// Set once Drop has started; it blocks further Out and Drop clips and enables the Cord3 stop
    /// check.
    /// </summary>
    private bool chuteFall;
    public Transform Cord3;

    public GameObject Vehicle;

}
