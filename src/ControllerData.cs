/*
 * Holds score, lives and camera preference in static fields, so all instances share them and they
 * outlast scene loads.
 */
using UnityEngine;

public class ControllerData : MonoBehaviour {
	
	static int score;
	static int cameraPref = 1;

	static int lives = 3;

	void Awake() 
	{
		DontDestroyOnLoad(this);
	}
	
	public int GetCameraPref(){
		return cameraPref;
	}

	public void AddLife(){
		lives ++;
	}
	public void AddLives(int i) {
		lives += i;
	}
	/// <summary>
	/// No bounds are checked, so lives and score can go negative or exceed any limit.
	/// </summary>
	public void SubtractLife(){
		lives --;
	}
	public void SubtractLives(int i) {
		lives -= i;
	}

	public int GetLives(){
		return lives;
	}
	public void SetLives(int i){
		lives = i;
	}


	public void Score1(){
		score ++;
	}
	public void Score5() {
		score += 5;
	}
	public void AddToScore(int i){
		score += i;
	}
	public int GetScore() {
		return score;
	}
	public void SetScore(int i){
		score = i;
	}

	/// <summary>
	/// Records the camera key held, the same keys CameraUpdater reads, so a newly loaded
	/// CameraUpdater starts with that choice.
	/// </summary>
	void Update(){
		if(Input.GetKey("1")){
			cameraPref = 1;
		} else if(Input.GetKey("2")){
			cameraPref = 2;
		} else if(Input.GetKey("3")){
			cameraPref = 3;
		} else if(Input.GetKey("q")){
			Application.LoadLevel("preloader");
		}
	}
	
}
