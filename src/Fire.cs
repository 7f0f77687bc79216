/*
 * Runs one shot by stepping the shared SysJWD.MainPhase. Phase 1 pans the camera to the goal and
 * back (a click skips this) and leads to 2. Phase 3 shows the aim line. Phase 4 arms the shot,
 * which FixedUpdate launches, and moves to 5. In 5 the collision and trigger callbacks play sounds
 * and set constraints; a stop leads to 6, out of bounds to 7 and the goal to 8. Phases 6 and 7
 * fade, run MoveCannonToShell and return to 2, or go to 9 when ammo is 0. This class only reads
 * phases 3 and 4.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class Fire : MonoBehaviour {

	public GameObject scriptMa,gunCamera,fireExplosion,SandDust,barrelAndPlatform,buttonOya,subCamera,subCameraWaku,goal,shellOya,TR,GoalExploson,Afterburner;
	public float velocity;
	TrajectoryPredictor trajectoryPredictor;
	LineRenderer lineRenderer;
	
	/// <summary>
	/// Set in phase 4 and cleared by FixedUpdate after launching, it hands the shot from Update to
	/// the physics step.
	/// </summary>
	bool fire;
	bool panBack;
	/// <summary>
	/// Shared by the intro pan and the post-shot fade; each starts it at 0, and the frame where it
	/// is 0 starts the tween or fade.
	/// </summary>
	float timer;
	float aDtimer;
	/// <summary>
	/// Seconds spent below 0.1 speed while in contact during phase 5; zeroed on each phase change
	/// made here.
	/// </summary>
	float stopTimer;
	
	UIMa uIMa;
	TrailRenderer trail;
		
	// Use this for initialization
	void Start () {
	  
	  // Places the cannon 0.6 above the CannonPosition marker and the goal label at an offset from
	  // GoalPosition, then destroys both markers.
	  GameObject cannonPositionObj = GameObject.Find("CannonPosition");
	  GameObject.Find("CannonOya").transform.position = new Vector3(
	  cannonPositionObj.transform.position.x,cannonPositionObj.transform.position.y + 0.6f,cannonPositionObj.transform.position.z);
	  GameObject goalPositionObj = GameObject.Find("GoalPosition");
	        GameObject.Find("GoalText3D").transform.position = new Vector3(
	        goalPositionObj.transform.position.x - 2.8f,goalPositionObj.transform.position.y + 4.2f,goalPositionObj.transform.position.z);
      Destroy(cannonPositionObj);
      Destroy(goalPositionObj);
      // Kinematic until FixedUpdate launches, so the shell does not fall while aiming.
      GetComponent<Rigidbody>().isKinematic = true;
	  trajectoryPredictor = GetComponent<TrajectoryPredictor>();
	  lineRenderer = GetComponent<LineRenderer>();
	  uIMa = scriptMa.GetComponent<UIMa>();
	  ParameterMa.fireSpot = barrelAndPlatform.transform.position;
	  trail = TR.GetComponent<TrailRenderer>();
      SysJWD.MainPhase = 1;
	}
	
	// Update is called once per frame
	void Update () {
	 
	  velocity = ParameterMa.velocity;
	  if(SysJWD.MainPhase == 1){
		 shellOya.SetActive(false);	  
	   if(Input.GetMouseButton(0)){
	    timer = 0;
	    SysJWD.MainPhase = 2;
	    iTween.Stop(Camera.main.gameObject);//アニメーション
	    // The skip snaps the camera to the same framing the pans end on: 5 above the shell at z
	    // -40.
	    Camera.main.transform.position = new Vector3(transform.position.x,transform.position.y + 5,-40);
	   }
	   else{
	    // The first pan goes to the goal over 3 s; after 3.5 s one pan goes back, and at 6.5 s
	    // control passes on.
	    if(timer == 0){
		iTween.MoveTo(Camera.main.gameObject,iTween.Hash("x",goal.transform.position.x,"y",goal.transform.position.y+5,"z",-40,"time",3f,"easetype",iTween.EaseType.easeInSine));
	    }
	    else if(timer > 3.5){
	     if(timer > 6.5){
	       timer = 0;
		   SysJWD.MainPhase = 2;
		 }
		 else if(!panBack){
		  panBack = true;
	  	  iTween.MoveTo(Camera.main.gameObject,iTween.Hash("x",transform.position.x,"y",transform.position.y+5,"z",-40,"time",3f,"easetype",iTween.EaseType.easeInSine));
		 }
	    }
	    timer += Time.deltaTime;
	   }
	  }
	  if(SysJWD.MainPhase == 3){
	   LineRendererAndTrajectoryPredictor(true);
	  }
	 
	  if(SysJWD.MainPhase == 4){
		fire = true;
	    SandDust.SetActive(false);
		trail.time = 0;//初期の軌道は表示しない
		trail.startWidth = 0;
		trail.endWidth = 0;
		trail.transform.position = transform.position;
		trail.transform.parent = transform;//これは極めて重要。弾が消えると同時に軌道も消える。
		Afterburner.SetActive(true);
		barrelAndPlatform.SetActive(false);
		shellOya.SetActive(true);
	    // Direction 0 puts the muzzle flash 4 units toward +x; any other value puts it 4 units
	    // toward -x.
	    if(ParameterMa.direction == 0){
		 fireExplosion.transform.position = new Vector3(transform.position.x+4f,transform.position.y,transform.position.z);
		}
		else{
	     fireExplosion.transform.position = new Vector3(transform.position.x-4f,transform.position.y,transform.position.z);
		}
		fireExplosion.SetActive(true);
	    LineRendererAndTrajectoryPredictor(false);
        gunCamera.SetActive(true);
	    SysJWD.MainPhase = 5;
	  }

	  // Needs fire cleared, so the long trail time is set only after FixedUpdate has launched the
	  // shell.
	  if(!fire & SysJWD.MainPhase == 5){
       trail.time = 99999;//ここで軌道表示に必要な時間を代入.
	  }

	 // Without !fire, the still-kinematic shell, whose speed is 0 before launch, would count as
	 // stopped on the frame phase 5 begins.
	 if(GetComponent<Rigidbody>().velocity.magnitude == 0 & !fire & SysJWD.MainPhase == 5){
	  GetComponent<Rigidbody>().isKinematic = true;
	  timer = 0;
	  stopTimer = 0;
	  SysJWD.MainPhase = 6;
	 }
	 
	 if(SysJWD.MainPhase == 6 | SysJWD.MainPhase == 7){
	  
	  // With no ammo left, both a stop and out of bounds go to game over before any fade starts.
	  if(ParameterMa.ammo == 0){
       SysJWD.MainPhase = 9;//ゲームオーバー
	   return;
	  }
	   
	  fireExplosion.SetActive(false);
	  // Runs once per stop; the fade hides the move done in MoveCannonToShell, and after 1.5 s
	  // play returns to phase 2.
	  if(timer == 0){//移動前の暗転
	   Fader.Instance
	   .FadeIn(0.2f)
	   .Pause(1.0f)
	   .StartCoroutine(this,MoveCannonToShell())
	   .FadeOut(0.5f);
	  }
	  timer += Time.deltaTime;
	  if(timer > 1.5f){
	   timer = 0;
	   stopTimer = 0;
	   SysJWD.MainPhase = 2;
	  }
	 }
	 
	}

	void FixedUpdate(){
		if(fire){
		GetComponent<Rigidbody>().isKinematic = false;
		// Velocity follows the shell's own right axis, which is the angle CannonRotation swings.
		// At Z 45 with no other rotation and velocity 10, it is about (7.07, 7.07, 0).
		GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.right * velocity);
		// Spin about z is -5 rad/s for direction 0 and +5 otherwise.
		if(ParameterMa.direction == 0){
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,-5);
		}
		else{
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,5);	
		}
		fire = false;
		}
	}
	
	//地面と衝突した時の処理
	void OnCollisionEnter(Collision col){
	 // Only impacts during flight count. Sound depends on tag, and on other surfaces on shellType
	 // 0 to 3; other shell types play nothing.
	 if(SysJWD.MainPhase == 5){
	  if(col.gameObject.CompareTag("Sand")){
	   SandDust.SetActive(true);
       MasterAudio.PlaySound("TyakudannSE",1f,null,0f,"putting_a_large_bag2_taira-komori");
	  }
	  else if(col.gameObject.CompareTag("Bounce Block")){
	   MasterAudio.PlaySound("TyakudannSE",1f,null,0f,"toaster_taira-komori");
	  }
	  else{
	    if(ParameterMa.shellType == 0){
		 MasterAudio.PlaySound("TyakudannSE",1f,null,0f,"putting_a_minibottle_taira-komori1");
		}
		if(ParameterMa.shellType == 1){
		 MasterAudio.PlaySound("TyakudannSE",1f,null,0f,"TyakudannSE3");
		}
		if(ParameterMa.shellType == 2){
		 MasterAudio.PlaySound("TyakudannSE",1f,null,0f,"FGDS-02-SEN087b");
		}
		if(ParameterMa.shellType == 3){
		 MasterAudio.PlaySound("TyakudannSE",1f,null,0f,"putting_a_minibottle_taira-komori1");
		}
	  }
	  // Types 0 and 1 leave z rotation free so they can roll, while types 2 and 3, and any Sand
	  // landing, freeze all rotation. Position z is frozen in every case.
	  if(ParameterMa.shellType == 0){
		    GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
	  }
	  if(ParameterMa.shellType == 1){
		    GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
	  }
	  if(ParameterMa.shellType == 2 | ParameterMa.shellType == 3){
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;
	  }
	  Afterburner.SetActive(false);
	  
	  if(col.gameObject.CompareTag("Sand")){
	   GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;
      }
      // Out of bounds is phase 7, and MoveCannonToShell then puts the shell back under the old
      // barrel.
      if(col.gameObject.CompareTag("OB")){//OB　打ち直し
       GetComponent<Rigidbody>().isKinematic = true;
	   timer = 0;
	   stopTimer = 0;
      SysJWD.MainPhase = 7;
      }
	 }
	}
	//着弾して回転する処理(Rigidbodyの仕様上当り判定が２箇所に分離し片方はtrigger=プレイヤーが貫通するゴール用)
	void OnCollisionStay(Collision col){
     if(SysJWD.MainPhase == 5){
      // While vertical speed exceeds 0.01, drag stays 0. Once level, it rises by 10 per second
      // (0.5 s gives 5) and stops rising after it reaches 10.
      if(GetComponent<Rigidbody>().angularDrag < 10){//タックルで加算しないよう
       if(GetComponent<Rigidbody>().velocity.y > 0.01f | GetComponent<Rigidbody>().velocity.y < -0.01f){
        GetComponent<Rigidbody>().angularDrag = 0;
       }
       else{
        GetComponent<Rigidbody>().angularDrag += Time.deltaTime * 10;
	  }
	  }
	  // Slow frames add up without being reset between them; 3 s in total ends the shot as phase
	  // 6.
	  if(GetComponent<Rigidbody>().velocity.magnitude < 0.1f){
       stopTimer += Time.deltaTime;
	   if(stopTimer > 3){
	    GetComponent<Rigidbody>().isKinematic = true;
	    timer = 0;
	    stopTimer = 0;
	    SysJWD.MainPhase = 6;
	   }
	  }
	 }
	}
	
	void OnTriggerEnter(Collider col){//ここで穴に当たった時の処理
	 if(col.gameObject.CompareTag("Water") & SysJWD.MainPhase == 5){
	  MasterAudio.PlaySound("TyakudannSE",1f,null,0f,"water-throw-stone2_soundeffect-lab");
	 }
	 // The goal freezes the shell, shows the explosion, hides the goal mesh and shell, and sets
	 // phase 8, which EndHole answers.
	 if(col.gameObject.CompareTag("Goal") & SysJWD.MainPhase == 5){
	   GetComponent<Rigidbody>().isKinematic = true;
	   timer = 0;
	   stopTimer = 0;
	  GoalExploson.SetActive(true);
	  MasterAudio.PlaySound("bomb3_fp_SE");
	  goal.GetComponent<MeshRenderer>().enabled = false;
	  shellOya.SetActive(false);
	  SysJWD.MainPhase = 8;//ゲーム終了
	 }
	}
	
	public IEnumerator MoveCannonToShell(){
      RaycastHit hit;
      // Rays of 4 units on the Platform layer are cast to both sides. & evaluates both casts, and
      // hits on both sides leave the shell where it is.
      if(Physics.Raycast(transform.position,Vector3.right,out hit,4f, 1 << LayerMask.NameToLayer("Platform")) &
	   Physics.Raycast(transform.position,Vector3.left,out hit,4f, 1 << LayerMask.NameToLayer("Platform"))){
      }
	  else if(Physics.Raycast(transform.position,Vector3.right,out hit,4f, 1 << LayerMask.NameToLayer("Platform"))){
	   // A hit on one side only moves the shell 2 units away from it, and a second hit adds 2
	   // more, for at most 4.
	   transform.position = new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
		if(Physics.Raycast(transform.position,Vector3.right,out hit,4f, 1 << LayerMask.NameToLayer("Platform"))){
		 transform.position = new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
		}
	  }
	  else if(Physics.Raycast(transform.position,Vector3.left,out hit,4f, 1 << LayerMask.NameToLayer("Platform"))){
	   transform.position = new Vector3(transform.position.x+2,transform.position.y,transform.position.z);
		if(Physics.Raycast(transform.position,Vector3.left,out hit, 4f, 1 << LayerMask.NameToLayer("Platform"))){
		 transform.position = new Vector3(transform.position.x+2,transform.position.y,transform.position.z);
		}
	  }
      // After out of bounds, the trail is detached and the shell goes 0.73 below the barrel, which
      // was hidden in phase 4 without moving.
      if(SysJWD.MainPhase == 7){
	   trail.transform.parent = null;
	   transform.position = new Vector3(barrelAndPlatform.transform.position.x,
    	 barrelAndPlatform.transform.position.y - 0.73f,barrelAndPlatform.transform.position.z);
	  }
      trail.startWidth = 0.2f;
	  trail.endWidth = 0.2f;
	  shellOya.SetActive(false);
	  barrelAndPlatform.SetActive(true);
	  // The barrel goes 0.8 above the shell, then the shell 1 above the barrel. For example, a
	  // shell at y 9.27 ends at 11.07 with the barrel at 10.07.
	  barrelAndPlatform.transform.position = new Vector3(
	   transform.position.x,transform.position.y + 0.8f,transform.position.z);
	  Camera.main.transform.position = new Vector3(transform.position.x,transform.position.y+5,-40);//カメラをballのすぐ前へ代入
	  gunCamera.SetActive(false);
	  buttonOya.SetActive(true);
	  transform.position = barrelAndPlatform.transform.position + new Vector3(0,1f,0);
	  
      uIMa.CannonNewRotation(false);
	    // Nothing here waits, so the whole body runs in the first step of the enumerator that
	    // Fader's StartCoroutine is given.
	    yield break;
	}
	
	public void LineRendererAndTrajectoryPredictor(bool show){
      trajectoryPredictor.enabled = show;
      lineRenderer.enabled = show;
	}

	public void CannonRotation(){
	 float loadScale = 1f;
	 // Propellant 0 to 4 maps to a scale of 1.5 down to 0.5 in steps of 0.25; any other value
	 // keeps 1. Shell type 3 multiplies the scale by 0.75.
	 if(ParameterMa.propellantAmount == 0){
	  loadScale = 1.5f;
	 }
	 if(ParameterMa.propellantAmount == 1){
	  loadScale = 1.25f;
	 }
	 if(ParameterMa.propellantAmount == 2){
	  loadScale = 1f;
	 }
	 if(ParameterMa.propellantAmount == 3){
	  loadScale = 0.75f;
	 }
	 if(ParameterMa.propellantAmount == 4){
	  loadScale = 0.5f;
	 }
	 if(ParameterMa.shellType == 3){
	  loadScale *= 0.75f;
	 }
	 LineRendererAndTrajectoryPredictor(true);
	 // Each cannon type swings ping-pong to its own Z angle over base time times scale. Type 1
	 // with propellant 0 and shell type 3 gives 2 × 1.5 × 0.75 = 2.25 s per sweep.
	 if(ParameterMa.cannonType == 0){
	   iTween.RotateTo(gameObject,iTween.Hash("Z",45,"time",4f*loadScale,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	  }
	  if(ParameterMa.cannonType == 1){
	   iTween.RotateTo(gameObject,iTween.Hash("Z",65,"time",2f*loadScale,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	  }
	  if(ParameterMa.cannonType == 2){
	   iTween.RotateTo(gameObject,iTween.Hash("Z",90,"time",3f*loadScale,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	  }
	  if(ParameterMa.cannonType == 3){
	   iTween.RotateTo(gameObject,iTween.Hash("Z",25,"time",3f*loadScale,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	  }
	}

}
