/*
 * Reconfigures an orthographic camera's size, aspect and viewport whenever the screen size
 * changes, in play and edit mode, optionally clipping to a centred square viewport.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetCamera : MonoBehaviour
{
	public enum OPTIONS
	{
		KEEP_ASPECT,
		FULLSCREEN
	};
	
	public enum ORIENTATION
	{
		HORIZONTAL,
		VERTICAL
	};
	
	public Camera cam;
	public OPTIONS cameraOptions;
	public ORIENTATION orientation;
	public int designResolution = 1024;
	public bool clipMask = true;
	
	float designOrthographicSize;
	Rect rect;
	
	int lastWidth;
	int lastHeight;
	
	void Start()
	{
		rect = cam.rect;
	}
	
	void Update()
	{
		// lastWidth and lastHeight start at 0, so the first Update always applies the layout.
		if (lastWidth != Screen.width || lastHeight != Screen.height)
		{
			lastWidth = Screen.width;
			lastHeight = Screen.height;

			float aspectRatio = (float)Screen.width / (float)Screen.height;
			
			float aspectRatioWidth = aspectRatio;
			float aspectRatioHeight = 1f / aspectRatioWidth;
			
			// Half the visible height in world units, e.g. 1024 gives 5.12.
			float orientationHeightSize = designResolution / 200f;
			
			float aspect = 1;

			designOrthographicSize = orientationHeightSize;
			
			rect.x = 0;
			rect.y = 0;
			
			rect.width = 1f;
			rect.height = 1f;
			
			if (cameraOptions == OPTIONS.KEEP_ASPECT)
			{
				if (orientation == ORIENTATION.VERTICAL)
				{
					aspect = aspectRatioWidth;
					
					if (clipMask)
					{
						// Vertical with a landscape screen: at 1920x1080 the viewport width
						// becomes 0.5625, centred at x 0.21875, giving a square view.
						if (aspectRatio > 1 && clipMask)
						{
							rect.width = 1f / aspectRatio;
							aspect = 1f;
						}
					}
				}
				else
				{
					aspect = aspectRatioWidth;
					// Horizontal keeps the half-width fixed, e.g. 5.12 × 0.5625 = 2.88 at
					// 1920x1080.
					orientationHeightSize = aspectRatioHeight * orientationHeightSize;

					if (clipMask)
					{
						if (aspectRatio < 1)
						{
							rect.height = aspectRatio;

							orientationHeightSize = designOrthographicSize;
							aspect = 1f;
						}
					}
				}
				
			}
			
			rect.x = (1.0f - rect.width) * 0.5f;
			rect.y = (1.0f - rect.height) * 0.5f;
			
			cam.orthographicSize = orientationHeightSize;
			cam.aspect = aspect;
			cam.rect = rect;
			
		}

	}
}
