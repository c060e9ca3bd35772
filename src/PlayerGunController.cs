using UnityEngine;


// Example of how we extend the 'Ace' base class for specific functionality that is specific to 
// the task we require the script to perform.
// In this example the gun uses the pooling manager to create the projectiles.
public class PlayerGunController : Ace
{
	[HideInInspector]
	public PoolManager BulletPool;
public Transform GunPosition1;
public Transform GunMeshTrans;
[Range(0.16f,1f)]
public float timeBetweenEachFiring;
[Range(0.1f,350)]
public float bulletSpeed;
[HideInInspector]
public Vector3 rayOffset;
[HideInInspector]
public Vector3 rayDirectionOffset;
public Animator ShootAnim;
float currentFireTime;
public LayerMask mask;
public Vector2 XRotationLimits,YRotationLimits;
public ParticleSystem MuzzleFlash,BulletShell;
public Camera playerCam;
public float HorizontalAxis,VerticalAxis;

	public float MouseSensitivity = 1.0f;
[Range(0,0.2f)]
public float RemapNoise;
public float perlinVal; 

	public override void OnEnable()
	{
		base.OnEnable();
	}
	public override void OnDisable()
	{
		base.OnDisable();
	}

	void Start()
	{
		playerCam = GetComponentInChildren<Camera>();
		Ace.missedShots = 0;
		// Get the instance of the 'bullet' pooling manager
		foreach(PoolManager pool in FindObjectsOfType<PoolManager>())
		{
			// The pool is found by name, so its object name must contain "BulletPool". If several
			// match, the last one found is used.
			if (pool.name.Contains("BulletPool")) {
				BulletPool = pool;			
			}
		}
	}

void Update () {

HorizontalAxis = DragInput.staticAxis.x * MouseSensitivity;
// The vertical drag is negated so dragging up turns the aim up.
VerticalAxis = DragInput.staticAxis.y * MouseSensitivity * -1;
// Perlin noise mapped to ±RemapNoise adds a slow aim sway, and both axes get the same offset.
perlinVal = Extensions.Remap(Mathf.PerlinNoise(0,Time.timeSinceLevelLoad),0,1,-RemapNoise,RemapNoise);
HorizontalAxis += perlinVal;
VerticalAxis += perlinVal;
thisTrans.eulerAngles += new Vector3(VerticalAxis,HorizontalAxis,0);

// Euler angles come back in 0–360, so they are moved into -180..180 before clamping. Otherwise
// aiming slightly left, such as 350, would fall outside a -30..30 limit.
transform.eulerAngles = new Vector3(ClampAngle(thisTrans.eulerAngles.x, YRotationLimits.x, YRotationLimits.y),ClampAngle(thisTrans.eulerAngles.y, XRotationLimits.x, XRotationLimits.y),0);
// The gun mesh leans 15 degrees for each unit of horizontal input and eases toward it at a rate of
// 5.
GunMeshTrans.localRotation = Quaternion.Slerp(GunMeshTrans.localRotation,Quaternion.Euler(new Vector3(0,0,HorizontalAxis * -15)),Time.deltaTime * 5);

if (Input.GetKeyDown (KeyCode.Space)) {
	Fire ();
}

   }

// Fire projectile
public void FireBullets()
{
	// If enough time has passed to allow another bullet to be fired, grab a bullet and setup position etc.
	if(Time.timeSinceLevelLoad - currentFireTime > timeBetweenEachFiring)
		{
			// This is how we fetch a gameobject from our pool
			GameObject bullet = BulletPool.GetPoolObject();
			
			// Error checking should there have been no objects left in the pool (all bullets in use)
			// getPoolObject will return null.
			if (bullet == null)
				return;
			
			// We successfully retreived an object from 'BulletPool', so let's fire it.
			bullet.transform.position = GunPosition1.position;
			bullet.transform.rotation = GunPosition1.rotation;
			playerBullet BulletObj = bullet.GetComponent<playerBullet>();
			// Some more error checking, should not happen though.
			if (BulletObj == null)
				return;

		// The bullet flies toward what the screen centre hits, so shots line up with the crosshair
		// and not with the barrel.
		Ray ray = playerCam.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));// it will start ray from middle of the screen
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit,10000f))
		{Debug.DrawLine(ray.origin,hit.point,Color.red,1.1f);
BulletObj.FireBullet(hit.point);
}
else{

	// On a miss, the point is a world position 10000 units along the barrel's direction, measured
	// from the world origin.
	BulletObj.FireBullet(GunPosition1.forward * 10000);
}
Ace.CurrentBullets--;

			// The fire timer and ammo count are set only after a bullet was actually taken from
			// the pool and launched.
			currentFireTime = Time.timeSinceLevelLoad;
if(AceEvents.AceActionCall != null){

AceEvents.AceActionCall.Invoke("UpdateUi",null);
}
if(AceEvents.AceTweenCall != null){

	AceEvents.AceTweenCall.Invoke("crossHairUI",null);
}

				PlaySingleShotSound("Shoot");
				MuzzleFlash.Emit(1);
				BulletShell.Emit(1);
			// FiredShotCount feeds the no-miss score bonus in Target.
			Ace.FiredShotCount++;

		if(AceEvents.AceTweenCall != null){

    	AceEvents.AceTweenCall.Invoke("ShootButton",null);
				}


		}
}
	public override void OnButtonClick(object obj, System.EventArgs args)
	{
 if(obj.ToString().Contains("Shoot"))
 {
	 Fire();
 }
	}  

	public void Fire(){
		// This is the only ammo check, so FireBullets called directly skips it.
		if(Ace.CurrentBullets > 0)
		{
		FireBullets();
		ShootAnim.SetTrigger("Shoot");
		}
	}

private void OnDrawGizmos() {
	Gizmos.color = Color.red;
	Gizmos.DrawLine(GunPosition1.position, GunPosition1.forward * 1000);
}

float ClampAngle(float angle, float min, float max)
{
    // NormalizeAngle gives 0..360, and the step below moves anything above 180 into the negative
    // range. Limits are converted the same way, so min must stay below max after conversion.
    angle = NormalizeAngle(angle);
    if (angle > 180)
    {
        angle -= 360;
    }
    else if (angle < -180)
    {
        angle += 360;
    }

    min = NormalizeAngle(min);
    if (min > 180)
    {
        min -= 360;
    }
    else if (min < -180)
    {
        min += 360;
    }

    max = NormalizeAngle(max);
    if (max > 180)
    {
        max -= 360;
    }
    else if (max < -180)
    {
        max += 360;
    }

    return Mathf.Clamp(angle, min, max);
}

float NormalizeAngle(float angle)
{
    while (angle > 360)
        angle -= 360;

    while (angle < 0)
        angle += 360;

    return angle;
}


}
