/*
 * Drives a remotely controlled car body. drivervalue parses a "z,velocityZ" text message, and from
 * then on each FixedUpdate overwrites the rigidbody's z velocity and the transform's z with the
 * last values received, while x is pinned to a fixed value every step. The rest of FixedUpdate
 * turns motor, brake, handbrake and steer into forces and a yaw rotation, through HandlePhysics
 * when grounded or CalcEngine alone when airborne. UpdateWheels then spins and seats the wheel
 * graphics and recomputes onGround for the next step. Awake must run first, because it builds the
 * wheels array and the WheelColliders that the other methods read. MyCars picks textures and
 * engine figures by car index, and the "Finish" trigger or Detonate makes the body kinematic,
 * which switches HandlePhysics off.
 */
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource), typeof(Rigidbody))]
public class CarEnemyMultiPlayer : MonoBehaviour
{
	
	//Gun code
	//------------------
	private float fireRate = 3f;
	private float nextFire;
	//Gun code
	//------------------
	
	
	public float maxCornerAccel = 10; // meters per second^2
	/// <summary>
	/// Turned into a braking force in HandlePhysics as mass times this value times the combined
	/// brake input, which is capped at 1.
	/// </summary>
	public float maxBrakeAccel = 10;  // meters per second^2. glidy car
	public float cogY;                // lower this value to make the car more stable

	/// <summary>
	/// minRPM and maxRPM bound engineRPM in CalcEngine; maxRPM also scales the audio pitch and
	/// volume and marks where torque drops to zero.
	/// </summary>
	public int minRPM = 700;
	public int maxRPM = 6000;
	public int maxTorque = 400;
	/// <summary>
	/// Used only by AutomaticTransmission: at or above shiftUpRPM it moves up a gear, and at or
	/// below shiftDownRPM it moves down, but not below gear 1.
	/// </summary>
	public int shiftDownRPM = 2500;
	public int shiftUpRPM = 5500;

	/// <summary>
	/// Indexed by gear: index 0 is the reverse ratio, 1 is the first forward gear, and the highest
	/// forward gear is the last index, here 4.
	/// </summary>
	public float[] gearRatios = new float[]{ -2.66f, 2.66f, 1.78f, 1.30f, 1.0f };
	public float finalDriveRatio = 3.4f;

	/// <summary>
	/// In HandlePhysics the steering limit is multiplied by 1 - handlingTendency * cornerSlip, so
	/// at full corner slip the default 0.7 leaves 30% of the limit.
	/// </summary>
	public float handlingTendency = 0.7f;     // lower this value for more grip -- makes front wheels not skid so much

	public Transform wheelFR, wheelFL, wheelBR, wheelBL;  // graphical representations of the wheel transforms
	public float suspensionDistance = 0.3f;           // rest distance
	/// <summary>
	/// Copied into every WheelCollider's suspension spring in Awake; changing springs or dampers
	/// later does not reach the colliders.
	/// </summary>
	public int springs = 1000;
	public int dampers = 200;

	/// <summary>
	/// Applied to the colliders only in Awake, but CalcEngine reads it on every call, so a later
	/// change from MyCars alters torque and not the collider size.
	/// </summary>
	public float wheelRadius = 0.45f;


	private bool  queryUserInput = true;
	
	private float engineRPM;   // calculated from wheelRPM and gear ratio
	private float steerVelo;
	private float brake;       // user "gas" input
	private float handbrake;
	private float steer;
	private float motor;       // user steer/throttle input
	private float skidTime;    // time since any wheel started skidding
	private bool onGround = false;
	private float cornerSlip;
	private float driveSlip;
	private float wheelRPM;    // wheel revolutions per minute
	/// <summary>
	/// Index into gearRatios; 0 means reverse, and HandlePhysics switches between 0 and 1 according
	/// to the brake and motor inputs.
	/// </summary>
	private int gear = 1;
	private WheelDataMPEnemy[] wheels;
	private float wheelY;      // the local position of the car body's center of mass -- updated only on car awake
	/// <summary>
	/// Sign of the flat velocity along the driving direction, from Mathf.Sign, which gives +1 for
	/// zero, so a stopped car counts as moving forward.
	/// </summary>
	private float rev;
	/// <summary>
	/// Recomputed for each wheel in UpdateWheels; after the loop it holds the last wheel's value.
	/// </summary>
	private float slip;


      public AudioClip carexplode;
      public AudioClip carburning;

      public GameObject carfire;

      public GameObject camera1;

      public Renderer carbody;
      public Renderer carwheel01;
      public Renderer carwheel02;
      public Renderer carwheel03;
      public Renderer carwheel04;

      public ParticleEmitter accelerationfire;
      public AudioClip accelerationexplode;

      private bool flying;
      private int mycar;

      public Texture[] MyMaterial;

      private WheelHit hit;

      private int receivedmycars;
      private string driverval = "0.0";

      private string mydata;

      string[] parts;

      float posx;
      float posy;
      float posz;

      float rotx;
      float roty;
      float rotz;
      float rotw;

      Vector3 gotposition;
      Quaternion gotrotation;

      /// <summary>
      /// Set by the first drivervalue call and never cleared, so FixedUpdate keeps applying the
      /// most recent z and z velocity even when no new message arrives.
      /// </summary>
      bool gotmessage;


      public GameObject waypoint;
      private Vector3 waypointPosition;
      /// <summary>
      /// Rewritten every frame by Update through position1, so a value set by MoveTowards lasts
      /// only until the next Update.
      /// </summary>
      public Vector3 RelativeWaypointPosition;

      /// <summary>
      /// Only the z component is filled from messages and used in FixedUpdate.
      /// </summary>
      public Vector3 gotvel;


    /*MULTIPLAYER*/
    public virtual void SetEnableUserInput(object enableInput)
    {
        // Takes an object so the flag can arrive as a boxed value, which Boo's runtime converts to
        // a bool.
        queryUserInput = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(enableInput);
    }
    /*MULTIPLAYER*/


    public virtual void Awake(){
        //Set up wheel for graphic and wheel for collider
            wheels = new WheelDataMPEnemy[4];
            // The array is fixed at four, and the fixed slots matter: 0 and 1 are the front pair
            // that steers and is powered, and 2 and 3 are the rear pair.
            for(int i= 0; i<4; i++)
                wheels[i] = new WheelDataMPEnemy();
            wheels[0].graphic = wheelFL;
            wheels[1].graphic = wheelFR;
            wheels[2].graphic = wheelBL;
            wheels[3].graphic = wheelBR;
        // Remove this code if you want the user to set all steerable wheels, not just the first two
              wheels[0].maxSteerAngle = 40.0f; // Or however much you want the wheels to turn
              wheels[1].maxSteerAngle = 40.0f; // FR
              wheels[0].powered = true;//FL
              wheels[1].powered = true;//FR
              wheels[0].handbraked = true;
              wheels[1].handbraked = true;
              wheels[2].powered = false;//BL
              wheels[3].powered = false;//BR
              wheels[2].handbraked = true;
              wheels[3].handbraked = true;    
            foreach(WheelDataMPEnemy wheel in wheels){
                // A missing graphic is only logged; the next line then dereferences it and throws.
                if(wheel.graphic == null)Debug.Log("You need to assign all four wheels for the car script!");
                if(!wheel.graphic.transform.IsChildOf(transform))Debug.Log("Wheels need to be children of the Object with the car script");
                // The authored rotation is kept so that UpdateWheels can apply spin and steer on
                // top of it each step.
                wheel.originalRotation = wheel.graphic.localRotation;
                // Each wheel gets its own new child object holding the WheelCollider, placed at
                // the graphic's world position.
                GameObject go = new GameObject("WheelCollider"); //attach wheel colliders to the object with the car script
                go.transform.parent = transform;
                go.transform.position = wheel.graphic.position;               
                wheel.coll = go.AddComponent<WheelCollider>();//UnityEngine wheelCollider script is called coll
                wheel.coll.suspensionDistance = suspensionDistance;
                // add more suspension settings ability if you wish     
                // suspensionSpring is a struct, so it is copied, edited and assigned back; editing
                // the property directly would change nothing.
                var tempSpring = wheel.coll.suspensionSpring;
                // Spring and damper are set on two separate copies; the second copy is read after
                // the first is assigned back, so it already carries the new spring value.
                tempSpring.spring = springs;
                wheel.coll.suspensionSpring = tempSpring;

                var tempDamper = wheel.coll.suspensionSpring;
                tempDamper.damper = dampers;
                wheel.coll.suspensionSpring = tempDamper;
                // add more damper settings ability if you wish
            // Remember, the longitude Stiffness should always be much Higher than the lateral Stiffness to avoid unexpected
            // For the most part, you can leave these alone
                // Stiffness 0 on both friction axes leaves grip to the forces that HandlePhysics
                // applies.
                var tempfrictionForward = wheel.coll.forwardFriction;
                // Together with the sideways setting below, this leaves the colliders to provide
                // suspension and ground contact only.
                tempfrictionForward.stiffness = 0;
                wheel.coll.forwardFriction = tempfrictionForward;

                var tempfrictionSideway = wheel.coll.sidewaysFriction;
                tempfrictionSideway.stiffness = 0;
                wheel.coll.sidewaysFriction = tempfrictionSideway;
                wheel.coll.radius = wheelRadius;
            }

            // Read before UpdateWheels starts moving the graphics; HandlePhysics applies its
            // combined force at this height along the car's up axis.
            wheelY = wheels[0].graphic.localPosition.y;
            // centerOfMass is a Vector3 copy, so only y is replaced with cogY and the result is
            // written back; x and z keep Unity's computed values.
            var tempcenterOfMass = GetComponent<Rigidbody>().centerOfMass;
            tempcenterOfMass.y = cogY;
            GetComponent<Rigidbody>().centerOfMass = tempcenterOfMass;
            // Starts in the first forward gear; index 0 of gearRatios is reverse.
            gear = 1;
    }
    // Use this for initialization
    public virtual void Start(){
        
        // Requires waypoint to be assigned; Update refreshes this position every frame anyway.
        waypointPosition = waypoint.transform.position;
    }

    public virtual void MoveTowards(Vector3 position){
    // Keeps the car's own x and y and takes only the target's z, then expresses that point in the
    // car's local space.
    RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(transform.position.x, transform.position.y,position.z));
    }

    public virtual void drivervalue(object driverval){

        // Set before parsing, so if a parse throws, the flag is already true and FixedUpdate goes
        // on using the previously parsed values.
        gotmessage = true;

        mydata = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(driverval, typeof(string));

        // The expected message is "z,velocityZ" with '.' decimals in any culture. float.Parse
        // throws if a field is missing or malformed.
        parts = mydata.Split(',');
        
        // Same constant that FixedUpdate writes to x every step, so the received position differs
        // from the car only in z.
        posx = 7.137651f;
        posz = float.Parse(parts[0], CultureInfo.InvariantCulture);

        gotvel.z = float.Parse(parts[1], CultureInfo.InvariantCulture);

        // The y value comes from the current transform, and FixedUpdate copies only z out of
        // gotposition.
        gotposition = new Vector3(posx,transform.position.y,posz);


    }


    public virtual void position1(){

        waypointPosition = waypoint.transform.position;
        // The waypoint is dropped to the car's current height before the conversion to local
        // space, so the result has a local y of about zero for an upright car.
        RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(waypointPosition.x, transform.position.y,waypointPosition.z)); 

    }


	public virtual void Update(){
        position1();
    }

    public virtual void FixedUpdate(){

        if(gotmessage){

        // Only the z velocity is replaced; x and y keep whatever the physics step produced.
        Vector3 velocity = GetComponent<Rigidbody>().velocity;
        velocity.z = gotvel.z;
        GetComponent<Rigidbody>().velocity = velocity;

        Vector3 position = transform.position;
        position.z = gotposition.z;
        transform.position = position;

    }


        // Runs whether or not a message has arrived, so the car can never leave this x value.
        Vector3 lanePosition = transform.position;
        lanePosition.x = 7.137651f;
        transform.position = lanePosition;


		// onGround starts false, so the first step only runs CalcEngine. UpdateWheels then sets it
		// to true while a wheel is grounded.
		if(onGround)
            HandlePhysics();
		else
            CalcEngine();
		// Runs after the physics call so that the onGround value it computes decides which branch
		// the next step takes.
		UpdateWheels();
        // With motor 0, engineRPM 700 and maxRPM 6000, pitch = 0.5 + 0.8 * 0.117 ≈ 0.59 and volume
        // = 0.5 + 0.2 * 0.117 ≈ 0.52.
        GetComponent<AudioSource>().pitch = 0.5f + 0.2f * motor + 0.8f * engineRPM / maxRPM;
        GetComponent<AudioSource>().volume = 0.5f + 0.8f * motor + 0.2f * engineRPM / maxRPM;
    }

	public virtual void UpdateWheels(){
        // The handbrake's slip share grows by 0.1 per metre per second of speed and is capped at 1
        // from 10 m/s.
        float localhandbrake = handbrake * GetComponent<Rigidbody>().velocity.magnitude * 0.1f;
        if(localhandbrake > 1)localhandbrake = 1;
            float driveskid = 0;

            // Cleared first so that any single grounded wheel in the loop sets it back to true.
            onGround = false;
            foreach(WheelDataMPEnemy wheel in wheels){
                // Degrees per step = revolutions per second * 360 * step time; at wheelRPM 300 and
                // a 0.02 s step that is 300 / 60 * 360 * 0.02 = 36 degrees, and -rev flips the
                // direction when reversing.
                wheel.rotation = wheel.rotation + (wheelRPM/60) * -rev *  360 * Time.fixedDeltaTime;
                // Keeps the angle in [0, 360) so that it does not grow without bound.
                wheel.rotation = Mathf.Repeat(wheel.rotation, 360);
                // Each wheel's steer angle is maxSteerAngle * steer; Awake sets 40 degrees on the
                // two front wheels.
                wheel.graphic.localRotation = Quaternion.Euler(wheel.rotation, wheel.maxSteerAngle * steer, 0) * wheel.originalRotation;
                
                if(wheel.coll.isGrounded){
                    onGround = true;
                    flying = false;
                }else{
                    // Airborne wheels mark the car as flying only while this component is enabled.
                    if(enabled){
                        flying = true;
                    }
                }
                // Every wheel gets cornerSlip; driveSlip is added only on powered wheels and the
                // handbrake share only on handbraked ones.
                slip = cornerSlip + (wheel.powered ? driveSlip : 0) + (wheel.handbraked ? localhandbrake : 0);
                driveskid = driveskid + slip;
                if(wheel.coll.GetGroundHit(out hit)){
                    Vector3 graphicPosition = wheel.graphic.localPosition;
                    // Moves the graphic along local y until its centre sits one radius above the
                    // contact point; if it is 0.6 above the hit along up with radius 0.45, it
                    // moves down 0.15.
                    graphicPosition.y = wheel.graphic.localPosition.y - (Vector3.Dot(wheel.graphic.position - hit.point, transform.up) - (wheel.coll.radius));
                    wheel.graphic.localPosition = graphicPosition;
                }
            } 
            // Averages the summed slip over the four wheels.
            driveskid /= wheels.Length;
	}

	public virtual void AutomaticTransmission(){
		// Gear 0 is reverse, so automatic shifting applies only to forward gears.
		if(gear > 0){  // don't shift if in reverse or neutral
			if(engineRPM >= shiftUpRPM && gear < gearRatios.Length - 1)gear ++;
			if(engineRPM <= shiftDownRPM && gear > 1)gear --;
		}
	}

	public virtual float CalcEngine(){ // set the RPM from the gear ratio, wheel RPM, and clutch input
		// Braking input of more than 0.1 zeroes motor in the field itself, so the throttle stays
		// off after this call.
		if(brake+handbrake > 0.1f){
			motor = 0;
		}
		float tempTorque;
		if(!onGround){
			// In the air the revs rise when motor is above 0.3 and fall below it; at motor 1 and a
			// 0.02 s step that is +0.7 * 25000 * 0.02 = 350 RPM.
			engineRPM = engineRPM + (motor - 0.3f) * 25000 * Time.deltaTime;
			engineRPM = Mathf.Clamp(engineRPM, minRPM, maxRPM);
			tempTorque = 0;
		} else {
			// wheelRPM is never negative, so in gear 0 the reverse ratio gives a negative value,
			// which the next line lifts to minRPM.
			engineRPM = wheelRPM * gearRatios[ gear ] * finalDriveRatio;
			if(engineRPM < minRPM)engineRPM = minRPM;
			if(engineRPM < maxRPM){
				// Maps minRPM–maxRPM onto about -1 to 1, and the next line turns that into a band
				// factor of 1 at mid revs and 0.5 at either end; for 3000 of 6000 RPM, rpmscale =
				// 0 and the band is 1.
				float rpmscale = 2 * (engineRPM / maxRPM) - 1; // This equation goes low at either end of the rpm band, mid range 0->1
				float torquebandwidth = 0.5f * (-rpmscale * rpmscale + 2);
				// In gear 1 this is 2.66 * 3.4 / 0.45 ≈ 20.1, so full motor at mid revs gives 400
				// * 1 * 20.1 ≈ 8040 as the force magnitude.
				float rpmmetredivgear = gearRatios[ gear ] * finalDriveRatio / wheelRadius;
				tempTorque =  motor * maxTorque * torquebandwidth * rpmmetredivgear;
			}else{
				// At or above maxRPM there is no drive force at all.
				tempTorque = 0;
			}
		}
		// HandlePhysics uses this value as a force along the driving direction; when FixedUpdate
		// calls this method directly, only the engineRPM update takes effect.
		return tempTorque;
	}

	public virtual void HandlePhysics(){

        // A kinematic body, as after Detonate or the finish trigger, gets no forces and no
        // steering.
        if(!GetComponent<Rigidbody>().isKinematic){

            Vector3 localVelocity = GetComponent<Rigidbody>().velocity;
            // Speed in m/s times 30, so 10 m/s gives a wheelRPM of 300.
            wheelRPM = localVelocity.magnitude * 60 * 0.5f;
            
            // Yaw spin is removed here because the yaw is applied only through transform.Rotate at
            // the end of this method.
            GetComponent<Rigidbody>().angularVelocity = new Vector3(GetComponent<Rigidbody>().angularVelocity.x,0,GetComponent<Rigidbody>().angularVelocity.z);
            // The car's negative forward axis is used as its driving direction, flattened onto the
            // ground plane on the next line.
            Vector3 localforward = -transform.TransformDirection(Vector3.forward);
            Vector3 forwardDirection = Vector3.Normalize (new Vector3 (localforward.x, 0, localforward.z));
            Vector3 velocity = new Vector3(localVelocity.x, 0, localVelocity.z);
            
            rev = Mathf.Sign(Vector3.Dot (velocity, forwardDirection));
            // Braking while rolling backwards or at under about 0.71 m/s (sqrMagnitude below 0.5)
            // selects reverse.
            if(rev < 0  || velocity.sqrMagnitude < 0.5f){
                if(brake > 0.1f)
                    gear = 0;
            }
            if(gear == 0){
                // In reverse, brake and motor trade places, so the brake input drives the car and
                // the throttle input brakes it.
                float oldBrake = brake;
                brake = motor;
                motor = oldBrake;
                // After the swap, brake holds the throttle input, so throttle while moving forward
                // or nearly stopped returns the car to gear 1.
                if(rev > 0 || velocity.sqrMagnitude < 0.5f){
                    if(brake > 0.1f)
                        gear = 1;
                }
            }

            Vector3 force = forwardDirection * CalcEngine();
            // The handbrake counts half, and the sum is capped at 1.
            float brakeAndHandbrake = brake + 0.5f * handbrake;
            if(brakeAndHandbrake > 1)brakeAndHandbrake = 1.0f;
            // Points against the flat velocity; at zero velocity normalized gives a zero vector,
            // so no braking force results.
            Vector3 braking = -velocity.normalized * brakeAndHandbrake * GetComponent<Rigidbody>().mass * maxBrakeAccel;
            // Builds the wanted velocity: the current speed along the driving direction, turned by
            // steer * 30 degrees and flipped when reversing.
            forwardDirection *= velocity.magnitude;
        // Turn
            forwardDirection = Quaternion.AngleAxis(steer * 30, Vector3.up) * forwardDirection;
            forwardDirection *= rev;
            // The correction pulls the velocity toward that target, capped at maxCornerAccel; with
            // a gap of 4 and a cap of 10 the acceleration is 4.
            float delta = (velocity - forwardDirection).magnitude;
            float cornerAccel = maxCornerAccel;
            if(cornerAccel > delta) cornerAccel = delta;
            Vector3 cornerVelocityCorrection = -(velocity - forwardDirection).normalized * cornerAccel * GetComponent<Rigidbody>().mass;
            // Cubed ratio of the acceleration used to the cap: 4 of 10 gives 0.064, and only a
            // correction at the cap gives 1.
            cornerSlip = Mathf.Pow(cornerAccel / maxCornerAccel, 3);
            // Braking, drive and cornering forces are applied together at the wheelY height.
            GetComponent<Rigidbody>().AddForceAtPosition((braking + force + cornerVelocityCorrection), transform.position + transform.up * wheelY);
            float skidResistance = 1 + handbrake * 4; // Make cornering easier when handbraking
            if(rev < 0)skidResistance = 1; // need skid resistance for burnouts
            // Steering responsiveness falls with speed: 16 when stopped, and 15 / 15 + 1 = 2 at 7
            // m/s.
            float wheeling = 15 / (localVelocity.magnitude * 2 + 1) + 1;
            wheeling *= skidResistance;
            float handlingTendencyMod = 1 - handlingTendency * cornerSlip;
            // When steerVelo turns against the requested direction, the full limit is kept, so
            // countersteering is never reduced by slip.
            if(rev * steer * steerVelo < 0)handlingTendencyMod = 1;
            float maximum = 2 * Time.fixedDeltaTime * skidResistance * handlingTendencyMod;
            float speed = localVelocity.magnitude;
            // Linear below 1 m/s so turning fades out smoothly near a stop; above it speed^0.3,
            // for example about 2.0 at 10 m/s.
            float reverser = speed < 1 ? speed : Mathf.Pow(localVelocity.magnitude, 0.3f);
            float goal = rev * steer * reverser * .5f * Time.fixedDeltaTime * skidResistance;
            if(localVelocity.magnitude < 0.1f)goal = 0;
            // steerVelo moves toward goal by 0.02 * step time * wheeling per step and is set to
            // goal when it would overshoot.
            if(goal > steerVelo){
                steerVelo = steerVelo + 0.02f * Time.fixedDeltaTime * wheeling;
                if(goal < steerVelo){
                    steerVelo = goal;
                }
            }else{
                steerVelo = steerVelo - 0.02f * Time.fixedDeltaTime * wheeling;
                if(goal > steerVelo){
                    steerVelo = goal;
                }
            }
            steerVelo = Mathf.Clamp(steerVelo, -maximum, maximum);
            // steerVelo is in radians per step and is converted to degrees of yaw about world up.
            transform.Rotate(Vector3.up * steerVelo * Mathf.Rad2Deg);
        }
	}
	
	public virtual void FlipCar(){
        // LookRotation keeps the current facing, including its pitch, and brings the up axis as
        // close to world up as possible.
        transform.rotation = Quaternion.LookRotation(transform.forward); // flatten the car horizontally.
        transform.position = transform.position + Vector3.up * 0.5f; // pop up a little off the ground surface.
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }

	/// <summary>
	/// The string argument is not read; making the body kinematic stops HandlePhysics, while
	/// FixedUpdate still writes the position.
	/// </summary>
	public virtual void Detonate(string val){
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<AudioSource>().Stop();
        handbrake = 1.0f;

    }

    public virtual void OnTriggerEnter(Collider other){

        // Disabling the component stops its Update and FixedUpdate, and the kinematic body stops
        // reacting to forces.
        if(other.gameObject.tag == "Finish")
        {
            GetComponent<AudioSource>().Stop();
            brake = 0;
            motor = 0;
            this.enabled = false;
            GetComponent<Rigidbody>().isKinematic = true;
            handbrake = 1.0f;
        }
    }

    public virtual void MyCars(string val){

        // float.Parse here uses the current culture, and the cast truncates toward zero, so "2.7"
        // gives car 2.
        receivedmycars = (int)(float.Parse(val));

        int mycar = receivedmycars;

        // The index must exist in MyMaterial; these texture lines run before any engine figure
        // changes, so a bad index throws with the stats unchanged.
        carbody.material.mainTexture = MyMaterial[mycar];
        carwheel01.material.mainTexture = MyMaterial[mycar];
        carwheel02.material.mainTexture = MyMaterial[mycar];
        carwheel03.material.mainTexture = MyMaterial[mycar];
        carwheel04.material.mainTexture = MyMaterial[mycar];

        //maxTorque
                foreach(WheelDataMPEnemy wheel in wheels){
                        // From car 0 to car 10, each step adds 100 to maxTorque and 200 to minRPM,
                        // maxRPM and both shift points; mass and wheelRadius are the same in every
                        // branch.
                        if(mycar==0)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3000;
                            minRPM = 1000;
                            maxRPM = 6000;
                            shiftDownRPM = 1500;
                            shiftUpRPM = 5500;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==1)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3100;
                            minRPM = 1200;
                            maxRPM = 6200;
                            shiftDownRPM = 1700;
                            shiftUpRPM = 5700;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==2)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3200;
                            minRPM = 1400;
                            maxRPM = 6400;
                            shiftDownRPM = 1900;
                            shiftUpRPM = 5900;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==3)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3300;
                            minRPM = 1600;
                            maxRPM = 6600;
                            shiftDownRPM = 2100;
                            shiftUpRPM = 6100;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==4)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3400;
                            minRPM = 1800;
                            maxRPM = 6800;
                            shiftDownRPM = 2300;
                            shiftUpRPM = 6300;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==5)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3500;
                            minRPM = 2000;
                            maxRPM = 7000;
                            shiftDownRPM = 2500;
                            shiftUpRPM = 6500;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==6)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3600;
                            minRPM = 2200;
                            maxRPM = 7200;
                            shiftDownRPM = 2700;
                            shiftUpRPM = 6700;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==7)
                        {
                            GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3700;
                            minRPM = 2400;
                            maxRPM = 7400;
                            shiftDownRPM = 2900;
                            shiftUpRPM = 6900;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==8)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3800;
                            minRPM = 2600;
                            maxRPM = 7600;
                            shiftDownRPM = 3100;
                            shiftUpRPM = 7100;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==9)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 3900;
                            minRPM = 2800;
                            maxRPM = 7800;
                            shiftDownRPM = 3300;
                            shiftUpRPM = 7300;
                            wheelRadius = 0.45f;
                        }
                        else if (mycar==10)
                        {
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 4000;
                            minRPM = 3000;
                            maxRPM = 8000;
                            shiftDownRPM = 3500;
                            shiftUpRPM = 7500;
                            wheelRadius = 0.45f;
                        }
                        else 
                        {
                        	 // Any other index, negative ones included, gets car 0's RPM figures
                        	 // with maxTorque 6000.
                        	 GetComponent<Rigidbody>().mass = 3000f;
                            maxTorque = 6000;
                            minRPM = 1000;
                            maxRPM = 6000;
                            shiftDownRPM = 1500;
                            shiftUpRPM = 5500;
                            wheelRadius = 0.45f;

                        }



                	}
               
    }



}
