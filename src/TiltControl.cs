/*
 * Tilts the object from the Horizontal and Vertical input axes: each frame the axis values, scaled
 * by sensitivity, accumulate into rotationX and rotationY, which are clamped and composed onto the
 * rotation captured in Start. The axes setting selects both angles or one, toggleReverse flips the
 * input direction, and resetRotation makes identity the new base.
 */
using UnityEngine;

 public class TiltControl : MonoBehaviour
     {
         public enum RotationAxes { RotXAndY = 0, RotX = 1, RotY = 2}
         public RotationAxes axes = RotationAxes.RotXAndY;
         public float sensitivityX = 1F;
         public float sensitivityY = 1F;
  
         public float minimumX = -10F;
         public float maximumX = 10F;   
         public float minimumY = -10F;
         public float maximumY = 10F;

		 /// <summary>
		 /// When true, input is subtracted, so the tilt runs opposite to the axis.
		 /// </summary>
		 bool reversed = false;
         
         float rotationX= 0F;
         float rotationY = 0F;
         
         Quaternion originalRotation;

         void Update ()
         {
			 if (axes == RotationAxes.RotXAndY)
             {
				 if(reversed != true){
					rotationX += Input.GetAxis("Horizontal") * sensitivityX;
                	rotationY += Input.GetAxis("Vertical") * sensitivityY;
				 }
				 else{
					rotationX -= Input.GetAxis("Horizontal") * sensitivityX;
                	rotationY -= Input.GetAxis("Vertical") * sensitivityY;
				 }
	                
             
				rotationX = ClampAngle (rotationX, minimumX, maximumX);
				rotationY = ClampAngle (rotationY, minimumY, maximumY);
				
				// AxisAngle takes radians, hence Deg2Rad; X turns about back and Y about left,
				// applied in that order after the base rotation.
				Quaternion xQuaternion = Quaternion.AxisAngle (Vector3.back, Mathf.Deg2Rad * rotationX);
				Quaternion yQuaternion = Quaternion.AxisAngle (Vector3.left, Mathf.Deg2Rad * rotationY);
				
				transform.rotation = originalRotation * xQuaternion * yQuaternion;
			}
            
			 else if (axes == RotationAxes.RotX)
             {
				 if(reversed != true){
					rotationX += Input.GetAxis("Horizontal") * sensitivityX;
				 }
				 else{
					rotationX -= Input.GetAxis("Horizontal") * sensitivityX;
				 }

	               
				rotationX = ClampAngle (rotationX, minimumX, maximumX);
			
				// In this single-axis mode X turns about up, not back as in the combined mode.
				Quaternion xQuaternion = Quaternion.AxisAngle (Vector3.up, Mathf.Deg2Rad * rotationX);
				transform.rotation = originalRotation * xQuaternion;
			}
			 else
             {
				 if(reversed != true){
					rotationY += Input.GetAxis("Vertical") * sensitivityY;
				 }
				 else{
					rotationY -= Input.GetAxis("Vertical") * sensitivityY;
				 }

				 
				rotationY = ClampAngle (rotationY, minimumY, maximumY); 
				
				Quaternion yQuaternion = Quaternion.AxisAngle (Vector3.left, Mathf.Deg2Rad * rotationY);
				
				transform.rotation = originalRotation * yQuaternion;
			}
		}
		
		void Start ()
		{
			// Freezing rigidbody rotation means physics does not change the rotation this script
			// sets.
			if (rigidbody)
				rigidbody.freezeRotation = true;
			
			// Every later rotation is composed onto this, so the limits are relative to the
			// starting orientation.
			originalRotation = transform.rotation;	
		}
		
		/// <summary>
		/// Wraps by at most one turn before clamping: 370 becomes 10, which stays 10 with limits
		/// -10 to 10, while 30 clamps to 10.
		/// </summary>
		public static float ClampAngle (float angle, float min, float max)
		{
			if (angle < -360F)
				angle += 360F;
			if (angle > 360F)
				angle -= 360F;			
			return Mathf.Clamp (angle, min, max);
		}

		void toggleReverse(){
			if(reversed != true){
				reversed = true;
			}
			else{
				reversed = false;
			}
		}

		void resetRotation(){
			// With identity as the base, later tilts are relative to world axes rather than the
			// starting rotation.
			originalRotation = Quaternion.identity;
			rotationX = 0F;
			rotationY = 0F;
			transform.rotation = originalRotation;
		}
 }
