using UnityEngine;


namespace UnitySampleAssets.Vehicles.Car
{
    /// <summary>
    /// Returns the car to its last acceptable position once it has stayed outside the acceptable
    /// state for waitTime seconds.
    /// </summary>
    public class CarSelfRighting : MonoBehaviour
    {

        [SerializeField]
        private float waitTime = 3f; // The amount of time until the car gets righted if it is not within the desired
        // orientation.
        [SerializeField]
        private float velocityThreshold = 5f; // the velocity below which to test the orientation of the vehicle.  

        private float lastOkTime; // The time that the car was last within the acceptable orientation range.
        private Vector3 NewPosition; // The position that will be used to reset the position the vehicle.


        // Update is called once per frame
        private void Update()
        {

            // We test to see if the car needs to be reset, this happens when it is within the
            // test limits, and the velocity is below the desired threshold.
            if (Mathf.Abs(Vector3.Dot(new Vector3(0, 0, 1), transform.forward)) > 0.5f
                || transform.position.z < -30.0f || transform.position.z > 30.0f ||
                GetComponent<Rigidbody>().velocity.magnitude > velocityThreshold)
            {

                // The test above passes when the car points within 60° of the z axis, is beyond z
                // ±30, or is moving faster than velocityThreshold. Each scene then also requires
                // its lane's x range, y < 2, and an up vector within about 83° of world up.
                if (Application.loadedLevelName == "_Track")
                {
                    if (transform.position.x < 8.5f && transform.position.x > -8.5f)
                    {
                        if (transform.position.y < 2 && Vector3.Dot(transform.up, Vector3.up) > 0.125f)
                        {
                            lastOkTime = Time.time;
                            // Remembers the last acceptable position as the reset target.
                            NewPosition = transform.position;
                        }
                    }
                }

                if (Application.loadedLevelName == "_Rockingham")
                {
                    if (transform.position.x < 10f && transform.position.x > -12f)
                    {
                        if (transform.position.y < 2 && Vector3.Dot(transform.up, Vector3.up) > 0.125f)
                        {
                            lastOkTime = Time.time;
                            NewPosition = transform.position;
                        }
                    }
                }

                if (Application.loadedLevelName == "_City")
                {
                    if (transform.position.x < 5.5f && transform.position.x > -5.5f)
                    {
                        if (transform.position.y < 2 && Vector3.Dot(transform.up, Vector3.up) > 0.125f)
                        {
                            lastOkTime = Time.time;
                            NewPosition = transform.position;
                        }
                    }
                }

                // In any other scene the car always counts as acceptable, so it is never righted.
                if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" &&
                    Application.loadedLevelName != "_Rockingham")
                {
                    lastOkTime = Time.time;
                    NewPosition = transform.position;
                }
            }

            // Rights the car when required.
            if (Time.time > lastOkTime + waitTime)
            {
                // With waitTime 3, a car last acceptable at t = 10 is righted after t = 13.
                RightCar();
            }
        }


        // Right's the car.
        private void RightCar()
        {
            // We need to check here to see if the car is going to be reset into a staggered position.
            if (transform.position.z > 30.0f)
            {
                // Past z = 30 the reset x is halved; for example, -8 becomes -4.
                NewPosition.x = NewPosition.x/2f;
            }

            transform.position = NewPosition; // Puts the car into the correct position.
            transform.position += Vector3.up; // Adds 1 to position so that car will be off the ground.
            // Sets the correct rotation.
            transform.rotation = Quaternion.LookRotation(new Vector3(0.0f, 0.0f, -1.0f)); 
            GetComponent<Rigidbody>().velocity = new Vector3(0.0f, 0.0f, 0.0f); // Sets velovity to 0.
            lastOkTime = Time.time; // Updates this time so we do not right again too soon.
        }
    }
}
