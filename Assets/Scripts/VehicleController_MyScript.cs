/*
 * Drives the player car forward on its own and slides it sideways between four fixed lanes along
 * x. Start loads the selected car's stats from PlayerPrefs and the car-properties component,
 * places the car on the second lane and gives it a small forward velocity. FixedUpdate reads the
 * pause state, pushes the car up to a minimum speed that grows over time, derives currentSpeed,
 * moves the car toward targetPosition and recomputes steering. Update picks the gear, tilts the
 * body and turns keyboard input into a new targetPosition. The steps share state through fields
 * such as horizontal, targetPosition, swipeDetected and currentSpeed rather than through
 * arguments.
 */
using UnityEngine;

public class VehicleController_MyScript : MonoBehaviour
{
    /// <summary>
    /// Set every physics step by checkTurnSkidMarks; at most one of the two is true at a time.
    /// </summary>
    [HideInInspector]
    public bool leftTurnSkid, rightTurnSkid;

    public CarUpgradeLevel_SetandGet carProperties;
    private bool mobileDevice;
    private Transform playerCar_Transform;
    private Rigidbody playerCar_RigidBody;
    /// <summary>
    /// horizontal ramps toward -1 or 1 while the car heads for another lane and drives steering,
    /// body roll and skid trails; vertical becomes 0.5 whenever the car is below bottomSpeed and
    /// sets the body pitch pose.
    /// </summary>
    public float horizontal, vertical;

    private int controller_index;


    private int maxTorque;
    public float topSpeed;
    /// <summary>
    /// Lane centres on the x axis from left to right, spaced 5.5, 5 and 5.5 units apart; within
    /// this class targetPosition is only assigned one of these values, so the exact float equality
    /// tests in SwipeDetected can match.
    /// </summary>
    private float track1 = 39.75f;
    private float track2 = 45.25f;
    private float track3 = 50.25f;
    private float track4 = 55.75f;


    /// <summary>
    /// Splits the road for steering: left of this x the turn angle falls from 18.3 as input grows,
    /// right of it the angle rises toward 10.
    /// </summary>
    public float CENTER_AXIS = 47.7f;


    private float leftBoundAxis = 39.75f;
    private float rightBoundAxis = 55.75f;

    private float inputAcceleration_X;
    private string carXAnimation;
    private string carZAnimation;
    private string ACCELERATING_ANIM = "Acceleration_Trigger";
    private string GEARSHIFT_ANIM = "GrearShift_Trigger";
    private string BRAKE_ANIM = "Brake_Trigger";
    private string TURNLEFT_ANIM = "TurnLeft_Trigger";
    private string TURNRIGHT_ANIM = "TurnRight_Trigger";
    private string STRAIGHT_ANIM = "Straight_Trigger";
    private string IDLE_ANIM = "Idle_Trigger";

    private float carBody_startingPosition;
    private Vector3 startingPosition;

    /// <summary>
    /// These defaults are replaced in updateCarBodyZRotation, which Start calls, so rotateCarBody
    /// runs with a speed of 4000 and a roll limit of 5.
    /// </summary>
    private float carBodyRotationSpeed = 2600;
    private float carBodyMaximumZRotation;
    private float carBodyMaximumXRotation;
    private float carBodyMinimumRotation = -0.085f;
    private float carBodyMaximumYPosition;

    private bool boundaryCollided;
    private bool timeTrailDeath;

    private bool highspeedReached;
    private bool accelerationPressed;
    public bool brakeApplied;
    public bool gamePaused;

    private bool sheildActivated;

    private bool bombActivated;
    private string selectedCar;

    private float steeringangle;
    /// <summary>
    /// Five speed thresholds built in setCarPropertiesFromPreference; a gear lasts until
    /// currentSpeed reaches its entry.
    /// </summary>
    private int[] gearRatio = new int[5];
    private float gearMinValue;
    private float gearMaxValue;
    private float gearShiftingTime;
    private int previousGear;
    private float enginePitch;
    private float rotationSpeed = 2f;

    private float rotation_x, rotation_z, inputrotationaxis_z;
    private float highSpeedTime;
    /// <summary>
    /// Rigidbody speed scaled by 2.2 and rounded, recomputed every physics step.
    /// </summary>
    public float currentSpeed;
    /// <summary>
    /// Minimum speed the car is pushed up to; starts at 80 and rises in checkAndIncreaseSpeed.
    /// </summary>
    private float bottomSpeed = 80;
    private float maxSteeringAngle = 600;
    private float maxSteeringAngle_testing = 500;
    private float speed_factor;

    private float brakeFactor, handlingFactor;
    private int topHandling;
    private float handMultiplier, accel_factor;

    private float addDragValue;
    private float nitroTime = 5;

    private float trans_temp;
    public GameObject pause_GO;
    public GameObject carbody;
    public Transform carBody_Transform;
    public Transform carTiers_Transform;
    /// <summary>
    /// True while a lane change is in progress; it starts true, SwipeDetected sets it when a new
    /// lane is picked, and moveCar clears it when the car reaches its lane or an outer lane limit.
    /// </summary>
    public bool swipeDetected = true;
    public Transform frontLeft_Trans, frontRight_Trans, rearLeft_Trans, rearRight_Trans;
    private Vector3 toPos;

    public Sprite emptySprite, sheildSprite, explosionSprite;
    public GameObject sheildEffect;
    public GameObject bombExplosionEffect;
    public float targetPosition;
    private Quaternion targetRotation;

    private float timeLimit;
    public TrailRenderer leftSkid_Renderer, rightSkid_Renderer;
    private string RIGHT_SWIPE = "RightSwipe";
    private string LEFT_SWIPE = "LeftSwipe";

    private bool canUpdateTargetPosition;
    void Start()
    {
        targetPosition = track2;
        selectedCar = PlayerPrefs.GetString("SelectedCar", "Shelby_GT500KR_Pro_Touring");
        // Fills topSpeed, torque, handling and gearRatio for the selected car; carProperties must
        // be set before Start runs, since it is used here without a check.
        setCarPropertiesFromPreference();
        controller_index = PlayerPrefs.GetInt("ControllerIndex", 1);

        inputAcceleration_X = PlayerPrefs.GetFloat("InputAcceleration_X", 0);

        playerCar_RigidBody = this.gameObject.GetComponent<Rigidbody>();
        playerCar_Transform = this.gameObject.GetComponent<Transform>();

        carBody_Transform = carbody.gameObject.GetComponent<Transform>();

        // On Android and iPhone builds the keyboard axis is not polled, so on those platforms lane
        // changes come only through calls to SwipeDetected.
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mobileDevice = true;
        }
        else
        {
            mobileDevice = false;
        }


        carZAnimation = STRAIGHT_ANIM;
        carXAnimation = IDLE_ANIM;

        // The body's resting local height is captured before any tilting so rotateCarBody has a
        // baseline.
        carBody_startingPosition = carBody_Transform.localPosition.y;
        playerCar_Transform.rotation = Quaternion.Euler(0, 0, 0);

        startingPosition = new Vector3(track2, -1.6f, -200);

        playerCar_Transform.position = startingPosition;

        updateCarBodyZRotation();
        setInitialSpeed();

        // pause_GO is looked up by tag here, replacing any assigned value; FixedUpdate
        // dereferences it every step, so an object tagged PauseButton must exist.
        pause_GO = GameObject.FindGameObjectWithTag("PauseButton");

        // A center of mass 9 units below the origin makes the rigidbody resist rolling over in
        // turns.
        playerCar_RigidBody.centerOfMass = new Vector3(0.0f, -9f, 0.0f);

    }

    /// <summary>
    /// Runs each frame using the gamePaused value last written by FixedUpdate.
    /// </summary>
    void Update()
    {
        if (!gamePaused)
        {
            checkAndIncreaseSpeed();
            updateCarGear();
            rotateCarBody();
            updateHorizontalInput();
        }
    }

    private void FixedUpdate()
    {
        // The car counts as paused whenever the pause button object is inactive in the hierarchy,
        // so hiding that button stops both update loops.
        gamePaused = !pause_GO.activeInHierarchy;
        if (!gamePaused)
        {
            checkTurnSkidMarks();
            applyForce();
            // Example: a velocity magnitude of 30 gives 66 after rounding, and speed_factor is
            // then 66 divided by topSpeed, about 0.33 for a top speed of 200.
            currentSpeed = playerCar_RigidBody.velocity.magnitude * 2.2f;
            currentSpeed = Mathf.Round(currentSpeed);
            speed_factor = currentSpeed / topSpeed;
            // moveCar runs before updateCarControlValues, so the lateral move uses the steering
            // angle computed in the previous step.
            moveCar();
            updateCarControlValues();
        }
    }

    /// <summary>
    /// Each time more than five seconds pass since the last raise, bottomSpeed grows by 2, starting
    /// at 80 and stopping at 200, so the ceiling takes 60 raises, at least about 300 seconds into
    /// the level.
    /// </summary>
    private void checkAndIncreaseSpeed()
    {
        if (bottomSpeed < 200)
        {
            if (Time.timeSinceLevelLoad > timeLimit + 5)
            {
                timeLimit = Time.timeSinceLevelLoad;
                bottomSpeed = bottomSpeed + 2;
            }
        }
    }


    /// <summary>
    /// On desktop a Horizontal axis beyond 0.2 either way counts as a swipe every frame; since
    /// SwipeDetected accepts a swipe in the direction the car is already moving, holding the key
    /// can push the target one lane per frame until track1 or track4.
    /// </summary>
    void updateHorizontalInput()
    {
        if (!mobileDevice)
        {
            if (Input.GetAxis("Horizontal") < -0.2)
            {
                SwipeDetected(LEFT_SWIPE);
            }
            else if (Input.GetAxis("Horizontal") > 0.2)
            {
                SwipeDetected(RIGHT_SWIPE);
            }
        }

        // horizontal then eases toward the target side at 1.5 per second, so going from 0 to full
        // lock takes about two thirds of a second, and the last step can land slightly past 1 or
        // -1. With the car on its lane and no lane change active it drops back to 0.
        if (playerCar_Transform.position.x > targetPosition && horizontal > -1)
        {
            horizontal = horizontal - 1.5f * Time.deltaTime;
        }
        else if (playerCar_Transform.position.x < targetPosition && horizontal < 1)
        {
            horizontal = horizontal + 1.5f * Time.deltaTime;
        }
        else if (!swipeDetected)
        {
            horizontal = 0;
        }
    }

    /// <summary>
    /// A swipe is accepted if it continues the current movement (car right of the target and
    /// swiping left, or left of it and swiping right) or if no lane change is in progress; a swipe
    /// against an ongoing change is dropped. Strings other than the two swipe names never move the
    /// target.
    /// </summary>
    public void SwipeDetected(string swipeMode)
    {
        if (playerCar_Transform.position.x > targetPosition && swipeMode == LEFT_SWIPE)
        {
            canUpdateTargetPosition = true;
        }
        else if (playerCar_Transform.position.x < targetPosition && swipeMode == RIGHT_SWIPE)
        {
            canUpdateTargetPosition = true;
        }
        else if (!swipeDetected)
        {
            canUpdateTargetPosition = true;
        }
        else
        {
            canUpdateTargetPosition = false;
        }

        if (canUpdateTargetPosition)
        {
            // Each accepted swipe moves the target one lane; a swipe outward from track1 or track4
            // leaves it unchanged. Example: from track2 a left swipe gives track1 and a right
            // swipe gives track3.
            if (targetPosition == track1)
            {
                if (swipeMode == RIGHT_SWIPE)
                {
                    targetPosition = track2;
                    swipeDetected = true;
                }
            }
            else if (targetPosition == track4)
            {
                if (swipeMode == LEFT_SWIPE)
                {
                    targetPosition = track3;
                    swipeDetected = true;
                }
            }
            else if (targetPosition == track2)
            {
                if (swipeMode == LEFT_SWIPE)
                {
                    targetPosition = track1;
                    swipeDetected = true;
                }
                else if (swipeMode == RIGHT_SWIPE)
                {
                    targetPosition = track3;
                    swipeDetected = true;
                }
            }
            else if (targetPosition == track3)
            {
                if (swipeMode == LEFT_SWIPE)
                {
                    targetPosition = track2;
                    swipeDetected = true;
                }
                else if (swipeMode == RIGHT_SWIPE)
                {
                    targetPosition = track4;
                    swipeDetected = true;
                }
            }
        }
    }

    /// <summary>
    /// Called from FixedUpdate, so Time.deltaTime here is the fixed step. The lateral step is
    /// currentSpeed/5 units per second, e.g. 20 at speed 100, so a 5.5-unit lane change takes about
    /// 0.28 seconds.
    /// </summary>
    private void moveCar()
    {
        if (swipeDetected)
        {
            rotationSpeed = 4;
            playerCar_Transform.position = Vector3.MoveTowards(playerCar_Transform.position, new Vector3(targetPosition, playerCar_Transform.position.y, playerCar_Transform.position.z), currentSpeed / 5 * Time.deltaTime);
            targetRotation = Quaternion.Euler(0, steeringangle, 0);


            // Passing an outer lane or landing on the target ends the lane change: the car is
            // snapped onto the lane, its rotation target is straightened and horizontal and
            // trans_temp are cleared. MoveTowards returns the target point exactly once within one
            // step, which lets the equality test match.
            if (playerCar_Transform.position.x < track1)
            {
                targetRotation = Quaternion.Euler(Vector3.zero);
                horizontal = 0;
                trans_temp = 0;
                playerCar_Transform.position = new Vector3(track1, playerCar_Transform.position.y, playerCar_Transform.position.z);
                swipeDetected = false;
            }
            else if (playerCar_Transform.position.x > track4)
            {
                targetRotation = Quaternion.Euler(Vector3.zero);
                horizontal = 0;
                trans_temp = 0;
                playerCar_Transform.position = new Vector3(track4, playerCar_Transform.position.y, playerCar_Transform.position.z);
                swipeDetected = false;
            }
            else if (playerCar_Transform.position.x == targetPosition)
            {
                targetRotation = Quaternion.Euler(Vector3.zero);
                horizontal = 0;
                trans_temp = 0;
                playerCar_Transform.position = new Vector3(targetPosition, playerCar_Transform.position.y, playerCar_Transform.position.z);
                swipeDetected = false;
            }
        }
        else
        {
            // With no lane change active the car turns back toward targetRotation, which the
            // arrival branches set to identity; rotationSpeed is 2 until the first lane change and
            // 4 afterwards.
            playerCar_RigidBody.transform.rotation = Quaternion.Slerp(playerCar_RigidBody.transform.rotation, targetRotation, Time.deltaTime * rotationSpeed);
        }
    }

    /// <summary>
    /// Converts the selected car's stats into driving values. Example: a top speed of 200 gives a
    /// per-gear step of 40 and thresholds 40, 80, 120, 160 and 215, the last raised by 15.
    /// </summary>
    private void setCarPropertiesFromPreference()
    {
        maxTorque = carProperties.getAcceleration(selectedCar) / 3;
        topSpeed = carProperties.getSpeed(selectedCar);
        handlingFactor = (float)(carProperties.getHandling(selectedCar) * 0.6);

        maxSteeringAngle = carProperties.getSteeringAngle(selectedCar) * 2;
        brakeFactor = carProperties.getBrake(selectedCar) / 13;
        float common_gear_formula = topSpeed / 5;
        for (int i = 0; i < gearRatio.Length; i++)
        {
            if (i == 4)
            {
                gearRatio[i] = (int)((i + 1) * common_gear_formula + 15);
            }
            else
                gearRatio[i] = (int)((i + 1) * common_gear_formula);
        }

        // topHandling, 1.2 times the stat, is the handling multiplier at full input.
        topHandling = (int)(carProperties.getTopHandling(selectedCar) * 1.2);
    }

    private void setInitialSpeed()
    {
        playerCar_RigidBody.velocity = new Vector3(0, 0, 3);
    }


    /// <summary>
    /// Builds the steering angle and sideways step for the current horizontal input unless
    /// carControls flagged a boundary hit, in which case both are zeroed.
    /// </summary>
    private void updateCarControlValues()
    {
        if (!boundaryCollided)
        {
            float input_mag = horizontal;
            if (input_mag < 0) input_mag *= -1;


            if (targetPosition == playerCar_Transform.position.x)
            {
                steeringangle = 0;
            }
            else if (targetPosition > playerCar_Transform.position.x)
            {
                // Both directions use the same magnitudes and the sign comes from horizontal
                // below. Example: with input 0.5 the angle is 9.15 left of CENTER_AXIS and 5 right
                // of it.
                if (playerCar_Transform.position.x < CENTER_AXIS)
                    steeringangle = Mathf.Lerp(18.3f, 0, input_mag);
                else
                    steeringangle = Mathf.Lerp(0, 10, input_mag);

            }
            else if (targetPosition < playerCar_Transform.position.x)
            {
                if (playerCar_Transform.position.x < CENTER_AXIS)
                    steeringangle = Mathf.Lerp(18.3f, 0, input_mag);
                else
                    steeringangle = Mathf.Lerp(0, 10, input_mag);
            }

            // Negative horizontal flips the angle and shows the right trail, positive shows the
            // left trail, and zero hides both.
            if (horizontal < 0)
            {
                leftSkid_Renderer.enabled = false;
                rightSkid_Renderer.enabled = true;
                steeringangle = steeringangle * (-1);
            }
            else if (horizontal > 0)
            {
                leftSkid_Renderer.enabled = true;
                rightSkid_Renderer.enabled = false;
            }
            else
            {
                leftSkid_Renderer.enabled = false;
                rightSkid_Renderer.enabled = false;
            }

            // The handling multiplier runs from 4×handlingFactor at zero input to topHandling at
            // full input; trans_temp is the per-step x offset that carControls translates by.
            handMultiplier = Mathf.Lerp(4 * handlingFactor, topHandling, input_mag);
            trans_temp = Time.deltaTime * horizontal * handMultiplier;
        }
        else
        {
            steeringangle = 0;
            trans_temp = 0;
        }
    }

    /// <summary>
    /// A skid flag needs both more than 0.4 input and a speed over 100; failing either leaves both
    /// flags false.
    /// </summary>
    private void checkTurnSkidMarks()
    {
        // Condition to determine turn skid mark

        if (horizontal < -0.4 && currentSpeed > 100)
        {
            leftTurnSkid = true;
            rightTurnSkid = false;
        }
        else if (horizontal > 0.4 && currentSpeed > 100)
        {
            leftTurnSkid = false;
            rightTurnSkid = true;
        }
        else
        {
            leftTurnSkid = false;
            rightTurnSkid = false;
        }
    }

    /// <summary>
    /// Eases the body and tires toward a target pose each frame with Slerp, so they blend into
    /// place instead of snapping.
    /// </summary>
    private void rotateCarBody()
    {
        rotation_x = 0;
        rotation_z = 0;

        //Rotating Car Body on Turns
        inputrotationaxis_z = carBodyRotationSpeed * horizontal * Time.deltaTime * 0.5f;

        toPos = carBody_Transform.localPosition;

        // Example: at full input and a 0.016 s frame the roll input is 4000×1×0.016×0.5 = 32
        // degrees. A left turn caps only the negative side at -5 and a right turn only the
        // positive side at 5; the straight state uses the raw value.
        if (carZAnimation == TURNLEFT_ANIM)
        {
            toPos.y = carBody_startingPosition + carBodyMaximumYPosition;
            if (inputrotationaxis_z > -carBodyMaximumZRotation)
                rotation_z = inputrotationaxis_z;
            else
                rotation_z = -carBodyMaximumZRotation;
        }
        else if (carZAnimation == TURNRIGHT_ANIM)
        {
            toPos.y = carBody_startingPosition + carBodyMaximumYPosition;
            if (inputrotationaxis_z < carBodyMaximumZRotation)
                rotation_z = inputrotationaxis_z;
            else
                rotation_z = carBodyMaximumZRotation;
        }
        else
        {
            rotation_z = inputrotationaxis_z;
            toPos.y = carBody_startingPosition;
        }

        //Rotating Car Body During Brake and Acceleration

        if (carXAnimation == BRAKE_ANIM)
        {
            // Braking pitches by carBodyMaximumXRotation, accelerating by its negative, and a gear
            // shift by half the roll limit (2.5); carBodyMaximumXRotation stays 0 unless the
            // CameraAngle preference is 3.
            rotation_x = (carBodyMaximumXRotation);
        }
        else if (carXAnimation == GEARSHIFT_ANIM)
        {
            rotation_x = carBodyMaximumZRotation / 2;
        }
        else if (carXAnimation == ACCELERATING_ANIM)
        {
            rotation_x = -carBodyMaximumXRotation;
        }
        else
        {
            rotation_x = 0;
        }

        // Without an active lane change the body and tires ease back to level; during one the body
        // takes pitch, steering and roll, while the tires take only pitch and steering.
        if (!swipeDetected)
        {
            toPos.y = carBody_startingPosition;
            carBody_Transform.rotation = Quaternion.Slerp(carBody_Transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * rotationSpeed);
            carTiers_Transform.rotation = Quaternion.Slerp(carTiers_Transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * rotationSpeed);
        }
        else
        {
            carBody_Transform.rotation = Quaternion.Slerp(carBody_Transform.rotation, Quaternion.Euler(rotation_x, steeringangle, rotation_z), Time.deltaTime * rotationSpeed);
            carTiers_Transform.rotation = Quaternion.Slerp(carTiers_Transform.rotation, Quaternion.Euler(rotation_x, steeringangle, 0), Time.deltaTime * rotationSpeed);
        }

    }

    /// <summary>
    /// The gear is the first threshold above currentSpeed, and enginePitch is where speed sits
    /// between that gear's bounds. Example: thresholds 40, 80, 120, 160, 215 and speed 100 give
    /// index 2 and pitch (100−80)/(120−80) = 0.5. If speed reaches every threshold the index stays
    /// 0, so pitch becomes speed/40 and exceeds 1.
    /// </summary>
    private void updateCarGear()
    {
        int gearIndex = 0;

        for (int i = 0; i < gearRatio.Length; i++)
        {
            if (gearRatio[i] > currentSpeed)
            {
                gearIndex = i;
                break;
            }
        }

        if (gearIndex == 0)
            gearMinValue = 0;
        else
            gearMinValue = gearRatio[gearIndex - 1];

        gearMaxValue = gearRatio[gearIndex];

        // An upshift opens a half-second realtime window during which moveBodyUp picks the
        // gear-shift pose.
        if (previousGear < gearIndex)
        {
            gearShiftingTime = Time.realtimeSinceStartup + 0.5f;
        }

        previousGear = gearIndex;
        enginePitch = ((currentSpeed - gearMinValue) / (gearMaxValue - gearMinValue));
    }

    /// <summary>
    /// Spawns the explosion effect at each object tagged Traffic, skipping any named "Collider",
    /// and adds an AudioSource to each.
    /// </summary>
    private void blastAllTrafficCars()
    {
        GameObject[] traffic_cars = GameObject.FindGameObjectsWithTag("Traffic");
        for (int i = 0; i < traffic_cars.Length; i++)
        {
            if (traffic_cars[i].gameObject.name != "Collider")
            {
                GameObject.Instantiate(bombExplosionEffect, traffic_cars[i].gameObject.transform.position, Quaternion.identity);
                traffic_cars[i].AddComponent<AudioSource>();
            }
        }
    }

    /// <summary>
    /// Sets the body tilt limits and speed, so it must run before rotateCarBody, which Start
    /// ensures; the CameraAngle preference defaults to 2.
    /// </summary>
    public void updateCarBodyZRotation()
    {
        int cameraAngle = PlayerPrefs.GetInt("CameraAngle", 2);

        if (cameraAngle == 3)
        {
            carBodyMaximumXRotation = 6;
        }

        carBodyMaximumYPosition = 0.1f;
        carBodyMaximumZRotation = 5;
        carBodyRotationSpeed = 4000;
        carBodyMinimumRotation = 0.085f;
    }

    /// <summary>
    /// Below bottomSpeed a forward force is applied that shrinks as the car nears top speed.
    /// Example: maxTorque 100 and speed_factor 0.5 give Lerp(700, 100, 0.5) = 400, halved by
    /// vertical to 200; Mathf.Lerp clamps speed_factor to 0..1.
    /// </summary>
    private void applyForce()
    {
        if (currentSpeed < bottomSpeed)
        {
            vertical = 0.5f;
            accel_factor = Mathf.Lerp(maxTorque * 7, maxTorque, speed_factor) * vertical;
            playerCar_RigidBody.AddForce(Vector3.forward * accel_factor);
            playerCar_RigidBody.drag = 0f;
        }

        // vertical selects the pitch pose: negative for braking, positive for acceleration or a
        // gear shift, zero for idle.
        if (vertical < 0)
        {
            moveBodyDown();
        }
        else if (vertical > 0)
        {
            moveBodyUp();
        }
        else
        {
            resetBodyRotaion();
        }

    }

    /// <summary>
    /// Keeps the car between leftBoundAxis and rightBoundAxis; pushing past either bound pins the
    /// car there, straightens it and sets boundaryCollided so updateCarControlValues stops
    /// steering. Inside the bounds it applies trans_temp and the steering rotation directly to the
    /// transform.
    /// </summary>
    private void carControls()
    {

        if (playerCar_Transform.position.x < leftBoundAxis && horizontal <= 0)
        {
            if (horizontal <= 0)
            {
                horizontal = 0f;
            }
            Vector3 position = playerCar_Transform.position;
            position.x = leftBoundAxis;
            playerCar_Transform.position = position;
            playerCar_RigidBody.transform.eulerAngles = Vector3.zero;
            carBody_Transform.eulerAngles = Vector3.zero;
            steeringangle = 0;
            boundaryCollided = true;
            carZAnimation = IDLE_ANIM;
        }
        else if (playerCar_Transform.position.x > rightBoundAxis && horizontal >= 0)
        {
            if (horizontal >= 0)
            {
                horizontal = 0f;
            }
            Vector3 position = playerCar_Transform.position;
            position.x = rightBoundAxis;
            playerCar_Transform.position = position;
            playerCar_RigidBody.transform.eulerAngles = Vector3.zero;
            carBody_Transform.eulerAngles = Vector3.zero;
            steeringangle = 0;
            boundaryCollided = true;
            carZAnimation = IDLE_ANIM;
        }
        else
        {
            setTurnAnimation();

            if (!gamePaused)
            {
                playerCar_Transform.Translate(new Vector3(trans_temp, 0, 0));
                playerCar_RigidBody.transform.rotation = Quaternion.Euler(0.0f, steeringangle, 0.0f);
            }
            boundaryCollided = false;
        }

        // Time spent within 3 of topSpeed accumulates in highSpeedTime, which nothing in this
        // class resets.
        if (currentSpeed >= topSpeed - 3)
        {
            highspeedReached = true;
            highSpeedTime += Time.deltaTime;
        }
        else
        {
            highspeedReached = false;
        }

    }

    /// <summary>
    /// Picks the gear-shift pose inside the window opened by updateCarGear, otherwise the
    /// acceleration pose.
    /// </summary>
    private void moveBodyUp()
    {
        if (gearShiftingTime > Time.realtimeSinceStartup)
        {
            carXAnimation = GEARSHIFT_ANIM;
        }
        else
        {
            carXAnimation = ACCELERATING_ANIM;
        }
    }

    private void moveBodyDown()
    {
        if (carXAnimation != BRAKE_ANIM)
        {
            carXAnimation = BRAKE_ANIM;
        }
    }

    private void resetBodyRotaion()
    {
        if (carXAnimation != IDLE_ANIM)
        {
            carXAnimation = IDLE_ANIM;
        }
    }

    /// <summary>
    /// A dead zone of 0.001 on horizontal separates the turn states from straight.
    /// </summary>
    private void setTurnAnimation()
    {
        if (horizontal < -0.001f)
        {
            carZAnimation = TURNLEFT_ANIM;
        }
        else if (horizontal > 0.001f)
        {
            carZAnimation = TURNRIGHT_ANIM;
        }
        else
        {
            carZAnimation = STRAIGHT_ANIM;
        }
    }

    /// <summary>
    /// Spins each wheel about its local x by currentSpeed×60 degrees per second, e.g. 6000 at speed
    /// 100.
    /// </summary>
    private void rotateTiers()
    {
        frontLeft_Trans.Rotate(currentSpeed * 60 * Time.deltaTime, 0, 0);
        frontRight_Trans.Rotate(currentSpeed * 60 * Time.deltaTime, 0, 0);
        rearLeft_Trans.Rotate(currentSpeed * 60 * Time.deltaTime, 0, 0);
        rearRight_Trans.Rotate(currentSpeed * 60 * Time.deltaTime, 0, 0);
    }

    /// <summary>
    /// Sets full throttle input and zeroes horizontal when the car sits at a bound and the input
    /// would push it further out.
    /// </summary>
    private void updateInputAxis()
    {
        vertical = 1f;
        if (playerCar_Transform.position.x >= rightBoundAxis && horizontal > 0)
        {
            horizontal = 0f;
        }
        else if (playerCar_Transform.position.x <= leftBoundAxis && horizontal < 0)
        {
            horizontal = 0f;
        }
    }
}
