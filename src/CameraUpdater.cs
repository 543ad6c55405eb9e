/*
 * Enables one of three cameras: on the first frame it applies the preference stored in
 * ControllerData, then keys 1, 2 and 3 switch cameras while held.
 */
using UnityEngine;


public class CameraUpdater : MonoBehaviour{
  public Camera camera0;
  public Camera camera1;
  public Camera camera2;
  public ControllerData controllerData;
  public int cameraPref;
  
  bool firstRun = true;


  /// <summary>
  /// Preference 1 selects camera0, 2 selects camera1 and 3 selects camera2; any other value leaves
  /// every camera's enabled state as it was.
  /// </summary>
  void DoOnce(){
    cameraPref = controllerData.GetCameraPref();
    if(cameraPref == 1){
      camera1.enabled = false;
      camera2.enabled = false;
      camera0.enabled = true;
    }
    else if (cameraPref == 2){
      camera1.enabled = true;
      camera2.enabled = false;
      camera0.enabled = false;
    }
    else if (cameraPref == 3){
      camera1.enabled = false;
      camera2.enabled = true;
      camera0.enabled = false;
    }
  }
    // Update is called once per frame
    void Update () {

      if(firstRun == true){
        DoOnce();
        firstRun = false;
      }

      // GetKey is true on every frame a key is held; if several are held, the else-if order lets
      // the lowest-numbered key win.
      if(Input.GetKey("1")){
        camera1.enabled = false;
        camera2.enabled = false;
        camera0.enabled = true;
      }
      else if(Input.GetKey("2")){
        camera1.enabled = true;
        camera2.enabled = false;
        camera0.enabled = false;
      }
      else if(Input.GetKey("3")){
        camera1.enabled = false;
        camera2.enabled = true;
        camera0.enabled = false;
      }
    }
}
