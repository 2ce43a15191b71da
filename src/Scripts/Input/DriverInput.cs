/*
 * Each frame, turns keyboard input (any platform except iPhone and Android) or up to two touches
 * (on those two) into control flags on the Vehicle component of the assigned GameObject. A locked
 * car is held braked in gear 0 before any input is read, and a replay skips input altogether.
 * Touch controls are fixed screen fractions: brake, trans brake and line lock along the
 * bottom-left edge, throttle bottom-right, purge bottom-centre, a shift pad between brake and
 * purge, two tire-pressure buttons on the left edge and a chute strip at the top. Later blocks run
 * after earlier ones and can overwrite the same flag within one frame, so their order matters.
 */
using System;
using UnityEngine;
public class DriverInput : MonoBehaviour
{
    /// <summary>
    /// Set only by the touch paths: true while a finger lies still in the shift zone in the
    /// two-touch path. Being static, one value is shared by every instance.
    /// </summary>
    public static bool ShiftIcon = false;
    /// <summary>
    /// Set to true here and never cleared in this class. It is set when throttle and brake keys are
    /// held together, on the "TandT" or "License" sub screens, or whenever two or more fingers
    /// touch.
    /// </summary>
    public static bool DestroyBio;
    /// <summary>
    /// The object whose Vehicle component receives every flag; Update reads that component many
    /// times per frame.
    /// </summary>
    public GameObject Vehicle;
    public bool isControllable = true;
    void Awake()
    {
    }
    void Start()
    {
        // Lets touchCount go above 1, so the two-finger branch below can run.
        Input.multiTouchEnabled = true;
    }
    void Update()
    {
        // Runs before the replay and input checks and returns at once, so no key or touch can undo
        // the forced brake and neutral while the car is locked.
        if (Memory.LockedCar == true)
        {
            Vehicle.GetComponent<Vehicle>().Brake = true;
            Vehicle.GetComponent<Vehicle>().Gear = 0;
            return;
        }
        // Returns without writing anything, so the flags keep whatever values they last had.
        if (Memory.Replay == true)
            return;
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
        {
            // Held keys are read every frame, so letting go of a key clears its flag on the next
            // Update.
            Vehicle.GetComponent<Vehicle>().Throttle = Input.GetKey(KeyCode.UpArrow);
            Vehicle.GetComponent<Vehicle>().Brake = Input.GetKey(KeyCode.Space);
            Vehicle.GetComponent<Vehicle>().Reverse = Input.GetKey(KeyCode.DownArrow);
            // On cars that show a trans brake, Space drives it too: it follows the brake key each
            // frame.
            if(Vehicle.GetComponent<Vehicle>().Brake && Vehicle.GetComponent<Vehicle>().ShowTransBrake)
            {
                Vehicle.GetComponent<Vehicle>().TransBrake = true;
            }
            else
            {
                Vehicle.GetComponent<Vehicle>().TransBrake = false;
            }
            Vehicle.GetComponent<Vehicle>().Purge = Input.GetKey(KeyCode.P);
            // GetKeyUp fires once per press, on release, so holding Z shifts only once; the camera
            // is told about up-shifts only.
            if (Input.GetKeyUp(KeyCode.Z))
            {
                Vehicle.GetComponent<Vehicle>().ShiftUp = true;
                CarCamera.ShiftUp = true;
            }
            if (Input.GetKeyUp(KeyCode.X))
            {
                Vehicle.GetComponent<Vehicle>().ShiftDown = true;
            }
            // Q toggles line lock: engaging needs ShowLineLock, but releasing does not.
            if (Input.GetKeyUp(KeyCode.Q))
            {
                if (Vehicle.GetComponent<Vehicle>().ShowLineLock && !Vehicle.GetComponent<Vehicle>().LineLock)
                {
                    Vehicle.GetComponent<Vehicle>().LineLock = true;
                }
                else if (Vehicle.GetComponent<Vehicle>().LineLock)
                {
                    Vehicle.GetComponent<Vehicle>().LineLock = false;
                }
            }
            // T press sets the trans brake and T release clears it, only on cars that show one.
            if (Input.GetKeyDown(KeyCode.T) && Vehicle.GetComponent<Vehicle>().ShowTransBrake && !Vehicle.GetComponent<Vehicle>().TransBrake)
            {
                Vehicle.GetComponent<Vehicle>().TransBrake = true;
            }
            else if (Input.GetKeyUp(KeyCode.T) && Vehicle.GetComponent<Vehicle>().ShowTransBrake && Vehicle.GetComponent<Vehicle>().TransBrake)
            {
                Vehicle.GetComponent<Vehicle>().TransBrake = false;
            }
            // W only ever deploys the chute; nothing in this class retracts it.
            if (Input.GetKeyUp(KeyCode.W))
            {
                if (Vehicle.GetComponent<Vehicle>().ShowChute && !Vehicle.GetComponent<Vehicle>().DeployChute)
                {
                    Vehicle.GetComponent<Vehicle>().DeployChute = true;
                }
            }
            // && binds tighter than ||, so this reads (Throttle and Brake) or "TandT" or
            // "License".
            if(Vehicle.GetComponent<Vehicle>().Throttle && Vehicle.GetComponent<Vehicle>().Brake || Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "License")
            {
                DestroyBio = true;
            }
        }
        else if(Input.touchCount == 1)
        {
            // Single-finger path. The brake zone is x between 0 and 0.2 of the width and y below
            // 0.3 of the height, with y measured up from the bottom. A touch that begins there
            // while line lock is on releases it.
            if (Vehicle.GetComponent<Vehicle>().LineLock)
            {
                if (Input.GetTouch(0).position.x > 0 * Screen.width)
                {
                    if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                    {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                        {                                           
                            if (Input.GetTouch(0).phase == TouchPhase.Began)
                            {
                                Vehicle.GetComponent<Vehicle>().LineLock = false;
                            }
                        }
                    }
                }
            }
            // Lifting the finger inside the brake zone releases an engaged trans brake.
            if (Vehicle.GetComponent<Vehicle>().TransBrake)
            {
                if (Input.GetTouch(0).position.x > 0 * Screen.width)
                {
                    if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                    {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Ended)
                            {
                                Vehicle.GetComponent<Vehicle>().TransBrake = false;
                            }
                        }
                    }
                }
            }
            // The first matching zone wins. On a 1920x1080 screen, throttle needs x > 1440 and y <
            // 324. Each pedal zone sets one of throttle, brake and purge and clears the other two.
            // A finger outside all three leaves them as they were last frame.
            if (Input.GetTouch(0).position.x > 0.75f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
            {
                Vehicle.GetComponent<Vehicle>().Throttle = true;
                Vehicle.GetComponent<Vehicle>().Brake = false;
                Vehicle.GetComponent<Vehicle>().Purge = false;
            }
            else if (Input.GetTouch(0).position.x > 0 * Screen.width && Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
            {
                Vehicle.GetComponent<Vehicle>().Throttle = false;
                Vehicle.GetComponent<Vehicle>().Brake = true;
                Vehicle.GetComponent<Vehicle>().Purge = false;
            }
            else if (Input.GetTouch(0).position.x > 0.375f * Screen.width && Input.GetTouch(0).position.x < 0.58f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
            {
                // Purge zone is x between 0.375 and 0.58 of the width, which is 720 to 1113.6 px
                // on a 1920-wide screen.
                Vehicle.GetComponent<Vehicle>().Throttle = false;
                Vehicle.GetComponent<Vehicle>().Brake = false;
                Vehicle.GetComponent<Vehicle>().Purge = true;
            }
            else if (Input.GetTouch(0).position.x > 0.22f * Screen.width && Input.GetTouch(0).position.x < 0.375f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Shift zone is x between 0.22 and 0.375 of the width. A single finger shifts when
                // the touch begins, and a ShiftDirection of 1 means up while any other value means
                // down.
                if (Vehicle.GetComponent<Vehicle>().ShiftDirection == 1)
                {
                    Vehicle.GetComponent<Vehicle>().ShiftUp = true;
                }
                else
                {
                    Vehicle.GetComponent<Vehicle>().ShiftDown = true;
                }
            }
            else if (Input.GetTouch(0).position.x > 0.22f * Screen.width && Input.GetTouch(0).position.y > 0.395f * Screen.height && Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                ShiftIcon = true;
            }
            else
            {
                ShiftIcon = false;
            }
            // The tire-pressure down button is x below 0.104 of the width and y between 0.36 and
            // 0.56 of the height, which is about 200 px wide and 389 to 605 px high on 1920x1080.
            // It must be held still. Above speed 1 it forces brake and gear 0, overriding any
            // throttle set above in the same frame.
            if (Input.GetTouch(0).position.x < 0.104f * Screen.width && Input.GetTouch(0).position.y < 0.56f * Screen.height && Input.GetTouch(0).position.y > 0.36f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary && Vehicle.GetComponent<Vehicle>().ShowTirePressure)
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureDown = true;
                if (Vehicle.GetComponent<Vehicle>().VehicleSpeed > 1)
                {
                    Vehicle.GetComponent<Vehicle>().Brake = true;
                    Vehicle.GetComponent<Vehicle>().Gear = 0;
                }
            }
            else
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureDown = false;
            }
            // The up button sits next to the down button, from 0.104 to 0.208 of the width, under
            // the same height, stillness and speed rules.
            if (Input.GetTouch(0).position.x > 0.104f * Screen.width && Input.GetTouch(0).position.x < 0.208f * Screen.width && Input.GetTouch(0).position.y < 0.56f * Screen.height && Input.GetTouch(0).position.y > 0.36f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary && Vehicle.GetComponent<Vehicle>().ShowTirePressure)
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureUp = true;
                if (Vehicle.GetComponent<Vehicle>().VehicleSpeed > 1)
                {
                    Vehicle.GetComponent<Vehicle>().Brake = true;
                    Vehicle.GetComponent<Vehicle>().Gear = 0;
                }
            }
            else
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureUp = false;
            }
            // Chute strip is x between 0.4 and 0.65 of the width in the top fifth of the screen.
            // It deploys when the finger lifts and only if the car shows a chute.
            if (Input.GetTouch(0).position.x > 0.4f * Screen.width)
            {
                if (Input.GetTouch(0).position.x < 0.65f * Screen.width)
                {
                    if (Input.GetTouch(0).position.y > 0.8f * Screen.height)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended && Vehicle.GetComponent<Vehicle>().ShowChute && !Vehicle.GetComponent<Vehicle>().DeployChute)
                        {
                            Vehicle.GetComponent<Vehicle>().DeployChute = true;
                        }
                    }
                }
            }
            // A double tap (tapCount 2) that begins in the brake zone engages line lock. This runs
            // after the release check at the top, so the second tap of a double tap leaves the
            // lock engaged even if it was already on.
            if (Vehicle.GetComponent<Vehicle>().ShowLineLock)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (Input.GetTouch(0).position.x > 0 * Screen.width)
                    {
                        if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                        {
                            if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                            {
                                if (Input.GetTouch(0).tapCount == 2)
                                {
                                    Vehicle.GetComponent<Vehicle>().LineLock = true;
                                }
                            }
                        }
                    }
                }
            }
            // On cars that show a trans brake, this overwrites the release check above. The brake
            // stays set while the finger is in the brake zone in any phase but Ended, and it
            // clears when the finger is anywhere else.
            if (Vehicle.GetComponent<Vehicle>().ShowTransBrake)
            {
                if (Input.GetTouch(0).position.x > 0 * Screen.width)
                {
                    if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                    {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                        {
                            Vehicle.GetComponent<Vehicle>().TransBrake = Input.GetTouch(0).phase != TouchPhase.Ended;
                        }
                        else
                        {
                            Vehicle.GetComponent<Vehicle>().TransBrake = false;
                        }
                    }
                    else
                    {
                        Vehicle.GetComponent<Vehicle>().TransBrake = false;
                    }
                }
                else
                {
                    Vehicle.GetComponent<Vehicle>().TransBrake = false;
                }
            }
        }
        else if (Input.touchCount > 1)
        {
            // Only touches 0 and 1 are read; any further fingers are ignored.
            DestroyBio = true;
            // Line lock is released by a touch that begins in the brake zone, whichever of the two
            // fingers makes it.
            if (Vehicle.GetComponent<Vehicle>().LineLock && Input.GetTouch(0).position.x > 0 * Screen.width && Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Vehicle.GetComponent<Vehicle>().LineLock = false;
            }
            else if (Vehicle.GetComponent<Vehicle>().LineLock)
            {
                if (Input.GetTouch(1).position.x > 0 * Screen.width)
                {
                    if (Input.GetTouch(1).position.x < 0.2f * Screen.width)
                    {
                        if (Input.GetTouch(1).position.y < 0.3f * Screen.height)
                        {
                            if (Input.GetTouch(1).phase == TouchPhase.Began)
                            {
                                Vehicle.GetComponent<Vehicle>().LineLock = false;
                            }
                        }
                    }
                }
            }
            // A trans brake is released when either finger lifts inside the brake zone.
            if (Vehicle.GetComponent<Vehicle>().TransBrake && Input.GetTouch(0).position.x > 0 * Screen.width && Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                Vehicle.GetComponent<Vehicle>().TransBrake = false;
            }
            else if (Vehicle.GetComponent<Vehicle>().TransBrake)
            {
                if (Input.GetTouch(1).position.x > 0 * Screen.width)
                {
                    if (Input.GetTouch(1).position.x < 0.2f * Screen.width)
                    {
                        if (Input.GetTouch(1).position.y < 0.3f * Screen.height)
                        {
                            if (Input.GetTouch(1).phase == TouchPhase.Ended)
                            {
                                Vehicle.GetComponent<Vehicle>().TransBrake = false;
                            }
                        }
                    }
                }
            }
            // Unlike the single-finger path, each pedal is judged on its own and cleared when no
            // finger is in its zone, so throttle and brake can both be true at once.
            if (Input.GetTouch(0).position.x > 0.75f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
            {
                Vehicle.GetComponent<Vehicle>().Throttle = true;
            }
            else if (Input.GetTouch(1).position.x > 0.75f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height)
            {
                Vehicle.GetComponent<Vehicle>().Throttle = true;
            }
            else
            {
                Vehicle.GetComponent<Vehicle>().Throttle = false;
            }
            if (Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.x > 0 * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
            {
                Vehicle.GetComponent<Vehicle>().Brake = true;
            }
            else if (Input.GetTouch(1).position.x < 0.2f * Screen.width && Input.GetTouch(1).position.x > 0 * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height)
            {
                Vehicle.GetComponent<Vehicle>().Brake = true;
            }
            else
            {
                Vehicle.GetComponent<Vehicle>().Brake = false;
            }
            // Purge also needs the speed of the Rigidbody on this script's own GameObject to be
            // below 5, not the speed of the Vehicle object.
            if (Input.GetTouch(0).position.x < 0.58f * Screen.width && Input.GetTouch(0).position.x > 0.375f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && GetComponent<Rigidbody>().velocity.magnitude < 5)
            {
                Vehicle.GetComponent<Vehicle>().Purge = true;
            }
            else if (Input.GetTouch(1).position.x < 0.58f * Screen.width && Input.GetTouch(1).position.x > 0.375f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height && GetComponent<Rigidbody>().velocity.magnitude < 5)
            {
                Vehicle.GetComponent<Vehicle>().Purge = true;
            }
            else
            {
                Vehicle.GetComponent<Vehicle>().Purge = false;
            }
            // With two fingers, a shift fires when a finger lifts in the shift zone, not when it
            // lands. If both fingers lift there in one frame, the same flag is simply set twice.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Input.GetTouch(0).position.x > 0.22f * Screen.width)
                {
                    if (Input.GetTouch(0).position.x < 0.375f * Screen.width)
                    {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                        {
                            if (Vehicle.GetComponent<Vehicle>().ShiftDirection == 1)
                            {
                                Vehicle.GetComponent<Vehicle>().ShiftUp = true;
                            }
                            else
                            {
                                Vehicle.GetComponent<Vehicle>().ShiftDown = true;
                            }
                        }
                    }
                }
            }
            if (Input.GetTouch(1).phase == TouchPhase.Ended)
            {
                if (Input.GetTouch(1).position.x > 0.22f * Screen.width)
                {
                    if (Input.GetTouch(1).position.x < 0.375f * Screen.width)
                    {
                        if (Input.GetTouch(1).position.y < 0.3f * Screen.height)
                        {
                            if (Vehicle.GetComponent<Vehicle>().ShiftDirection == 1)
                            {
                                Vehicle.GetComponent<Vehicle>().ShiftUp = true;
                            }
                            else
                            {
                                Vehicle.GetComponent<Vehicle>().ShiftDown = true;
                            }
                        }
                    }
                }
            }
            // The icon is shown while either finger rests still inside the shift zone, and hidden
            // otherwise.
            if (Input.GetTouch(0).position.x > 0.22f * Screen.width && Input.GetTouch(0).position.x < 0.375f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                ShiftIcon = true; 
            }
            else if (Input.GetTouch(1).position.x > 0.22f * Screen.width && Input.GetTouch(1).position.x < 0.375f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height && Input.GetTouch(1).phase == TouchPhase.Stationary)
            {
                ShiftIcon = true;
            }
            else
            {
                ShiftIcon = false;
            }
            // Same down-button rule as the single-finger path; finger 0 is checked first, then
            // finger 1.
            if (Input.GetTouch(0).position.x < 0.104f * Screen.width && Input.GetTouch(0).position.y < 0.56f * Screen.height && Input.GetTouch(0).position.y > 0.36f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary && Vehicle.GetComponent<Vehicle>().ShowTirePressure)
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureDown = true;
                if (Vehicle.GetComponent<Vehicle>().VehicleSpeed > 1)
                {
                    Vehicle.GetComponent<Vehicle>().Brake = true;
                    Vehicle.GetComponent<Vehicle>().Gear = 0;
                }
            }
            else if (Input.GetTouch(1).position.x < 0.104f * Screen.width && Input.GetTouch(1).position.y < 0.56f * Screen.height && Input.GetTouch(1).position.y > 0.36f * Screen.height && Input.GetTouch(1).phase == TouchPhase.Stationary && Vehicle.GetComponent<Vehicle>().ShowTirePressure)
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureDown = true;
                if (Vehicle.GetComponent<Vehicle>().VehicleSpeed > 1)
                {
                    Vehicle.GetComponent<Vehicle>().Brake = true;
                    Vehicle.GetComponent<Vehicle>().Gear = 0;
                }
            }
            else
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureDown = false;
            }
            // Same up-button rule, checked for either finger.
            if (Input.GetTouch(0).position.x > 0.104f * Screen.width && Input.GetTouch(0).position.x < 0.208f * Screen.width && Input.GetTouch(0).position.y < 0.56f * Screen.height && Input.GetTouch(0).position.y > 0.36f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary && Vehicle.GetComponent<Vehicle>().ShowTirePressure)
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureUp = true;
                if (Vehicle.GetComponent<Vehicle>().VehicleSpeed > 1)
                {
                    Vehicle.GetComponent<Vehicle>().Brake = true;
                    Vehicle.GetComponent<Vehicle>().Gear = 0;
                }
            }
            else if (Input.GetTouch(1).position.x > 0.104f * Screen.width && Input.GetTouch(1).position.x < 0.208f * Screen.width && Input.GetTouch(1).position.y < 0.56f * Screen.height && Input.GetTouch(1).position.y > 0.36f * Screen.height && Input.GetTouch(1).phase == TouchPhase.Stationary && Vehicle.GetComponent<Vehicle>().ShowTirePressure)
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureUp = true;
                if (Vehicle.GetComponent<Vehicle>().VehicleSpeed > 1)
                {
                    Vehicle.GetComponent<Vehicle>().Brake = true;
                    Vehicle.GetComponent<Vehicle>().Gear = 0;
                }
            }
            else
            {
                Vehicle.GetComponent<Vehicle>().ShowTirePressureUp = false;
            }
            // Either finger lifting in the top-centre strip deploys the chute, once, on cars that
            // show one.
            if (Input.GetTouch(0).position.x > 0.4f * Screen.width && Input.GetTouch(0).position.x < 0.65f * Screen.width && Input.GetTouch(0).position.y > 0.8f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Ended && Vehicle.GetComponent<Vehicle>().ShowChute && !Vehicle.GetComponent<Vehicle>().DeployChute)
            {
                Vehicle.GetComponent<Vehicle>().DeployChute = true;
            }
            else if (Input.GetTouch(1).position.x > 0.4f * Screen.width)
            {
                if (Input.GetTouch(1).position.x < 0.65f * Screen.width)
                {
                    if (Input.GetTouch(1).position.y > 0.8f * Screen.height)
                    {
                        if (Input.GetTouch(1).phase == TouchPhase.Ended && Vehicle.GetComponent<Vehicle>().ShowChute && !Vehicle.GetComponent<Vehicle>().DeployChute)
                        {
                            Vehicle.GetComponent<Vehicle>().DeployChute = true;
                        }
                    }
                }
            }
            // A double tap by either finger in the brake zone engages line lock. Finger 1 is
            // checked only when finger 0 did not begin a touch in the zone.
            if (Vehicle.GetComponent<Vehicle>().ShowLineLock)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(0).position.x > 0 * Screen.width && Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                {
                    if (Input.GetTouch(0).tapCount == 2)
                    {
                        Vehicle.GetComponent<Vehicle>().LineLock = true;
                    }
                }
                else if (Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    if (Input.GetTouch(1).position.x > 0 * Screen.width)
                    {
                        if (Input.GetTouch(1).position.x < 0.2f * Screen.width)
                        {
                            if (Input.GetTouch(1).position.y < 0.3f * Screen.height)
                            {
                                if (Input.GetTouch(1).tapCount == 2)
                                {
                                    Vehicle.GetComponent<Vehicle>().LineLock = true;
                                }
                            }
                        }
                    }
                }
            }
            // Here the trans brake stays set while either finger is anywhere in the brake zone,
            // even in the frame it ends. That value overwrites the release checks made earlier in
            // this branch.
            if (Vehicle.GetComponent<Vehicle>().ShowTransBrake)
            {
                if (Input.GetTouch(0).position.x > 0 * Screen.width && Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                {
                    Vehicle.GetComponent<Vehicle>().TransBrake = true;
                }
                else if (Input.GetTouch(1).position.x > 0 * Screen.width && Input.GetTouch(1).position.x < 0.2f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height)
                {
                    Vehicle.GetComponent<Vehicle>().TransBrake = true;
                }
                else
                {
                    Vehicle.GetComponent<Vehicle>().TransBrake = false;
                }
            }
        }
        else
        {
            // With no fingers down on a mobile platform, the pedals and any shown trans brake are
            // released; line lock, chute and gear are left alone.
            Vehicle.GetComponent<Vehicle>().Throttle = false;
            Vehicle.GetComponent<Vehicle>().Brake = false;
            Vehicle.GetComponent<Vehicle>().Purge = false;
            if (Vehicle.GetComponent<Vehicle>().ShowTransBrake)
            {
                Vehicle.GetComponent<Vehicle>().TransBrake = false;
            }
        }
    }
}
