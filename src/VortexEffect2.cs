/*
 * Distorts the camera image with the current angle, center and radius; changeAngleUp and
 * changeAngleDown step the angle by one.
 */
using UnityEngine;

public class VortexEffect2 : ImageEffectBase {
  public float radius;
  public float angle;
  public Vector3 center;
 
  void OnRenderImage (RenderTexture source, RenderTexture destination) {
    ImageEffects.RenderDistortion (material, source, destination, angle, center, radius, 1);
  }

  void changeAngleUp(){
    angle++;
  }

  void changeAngleDown(){
    angle--;
  }
}
