/*
 * Fits this camera's viewport to the screen area between two marker transforms as seen by a source
 * camera, which defaults to the main camera in Start. Every LateUpdate recomputes the normalized
 * rect and scales the orthographic size with it.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a camera will adjust that camera's viewing rectangle such that it fits within the specified Top Left and Bottom Right Transform's.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
		public Camera sourceCamera;
		public Transform topLeft;
		public Transform bottomRight;

		public float fullSize = 1f;
		private Camera mCam;
	
		/// <summary>
		/// Cache the camera.
		/// </summary>
	
		void Start ()
		{
				mCam = camera;
		
				if (sourceCamera == null)
						sourceCamera = Camera.main;
		}
	
		/// <summary>
		/// Update the viewing rectangle.
		/// </summary>
	
		void LateUpdate ()
		{
				if (topLeft != null && bottomRight != null) {				
						Vector3 source1 = sourceCamera.WorldToScreenPoint (topLeft.position);
						Vector3 source2 = sourceCamera.WorldToScreenPoint (bottomRight.position);
						// Viewport rects start at the bottom-left, so y comes from bottomRight.
						// Example: on a 400x600 screen, markers at (100,500) and (300,200) give
						// rect (0.25, 0.333, 0.5, 0.5).
						Rect rect = new Rect (source1.x / Screen.width, source2.y / Screen.height, (source2.x - source1.x) / Screen.width, (source1.y - source2.y) / Screen.height);
						// With fullSize 1 and height 0.5, this gives 0.5.
						float orthoSize = fullSize * rect.height;
			
						if (rect != mCam.rect)
								mCam.rect = rect;
						if (mCam.orthographicSize != orthoSize)
								mCam.orthographicSize = orthoSize;
				}
		}
}
