using UnityEngine;

// Example of a simple target that extends the 'Ace' class. It overrides the 'OnEnable' method and replaces it 
// with its own. Note that you have to call base.OnEnable() as this sets up the default 'OnEnable' behavious.
// You can also add additional custom behavious upon enable of the target, for instance announcing to the player 
// how many targets are remaining.
public class Target : Ace 
{
	public GameObject chuncks;
	public GameObject VisualMesh;

	public override void OnEnable()
	{
		base.OnEnable();

		// The count goes up one second after enabling, so the target is added to TotalTargets late
		// and the UI is refreshed again then.
		StartCoroutine(AceHelper.waitThenCallback(1, () => {
			Ace.TotalTargets++;
			AceEvents.AceActionCall.Invoke ("UpdateUi", null);
		}));
	}

	// The gameobject containing this code has been tagged with "Target", this is so we can test if something that
	// collided with is actually a 'target' or some other gameobject.
	void Start() 
	{
		// Tagging "Target" here lets a collision check tell targets apart from other objects.
		tag = "Target";
		gameObject.name += "_TARGET";
		GetComponentInChildren<MeshRenderer>().material.color = Random.ColorHSV(0,1,1,1,0.5f,1);
	}

		public void OnDestroyed()
	{

		if(VisualMesh != null){

			PlaySingleShotSound("BottleBreakSound");
			Debug.Log("played Break BottleBreakSound");
			VisualMesh.SetActive(false);
			GetComponent<Collider>().enabled = false;
		}
		// This block reads VisualMesh, so a target with chunks also needs a VisualMesh assigned.
		if(chuncks != null){

			// Get current material
			Material currentMAt = VisualMesh.GetComponent<Renderer>().material;
			
			// activate chunk gameobjects
			chuncks.SetActive(true);
			// Unparenting keeps the chunks in the scene when the target object is disabled or
			// destroyed.
			chuncks.transform.parent = null;
			
			// Set all the chunks to take the material of the destroyed object.
			foreach(Renderer rend in chuncks.transform.GetComponentsInChildren<Renderer>())
			{
				rend.material = currentMAt;
			}
		}



		// Update in game stats
		Ace.TargetDestroyed++;
		Ace.KillStreak++;
		// The bonus is added only on the third hit in a row, not on later hits of the streak.
		if (Ace.KillStreak == 3) {
			Ace.GameScore += Ace.MaxPointForBottleShoot * 3;				
		}
		// With no misses, the score grows with shots fired: at 3 shots it adds three times the max
		// points. With misses, the integer division gives 100/(2*10)=5 for 2 misses and a max of
		// 100, and 0 once missedShots*10 is above the max.
		if (Ace.missedShots <= 0) {
			Ace.GameScore += Ace.MaxPointForBottleShoot * Ace.FiredShotCount;
		} else {
           Ace.GameScore += Ace.MaxPointForBottleShoot / (Ace.missedShots * 10);
		}
		if(AceEvents.AceActionCall != null){
			AceEvents.AceActionCall.Invoke("UpdateUi",null);
		}

		// Disable this script on destruction of the target
		enabled = false;
	}
}
