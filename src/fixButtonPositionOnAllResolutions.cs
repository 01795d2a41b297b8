/*
 * Shifts this object's x position once at start according to the screen aspect ratio, keeping y
 * and z.
 */
using System;
using UnityEngine;

[Serializable]
public class fixButtonPositionOnAllResolutions : MonoBehaviour
{
	private float positionFix;
	private float initialPosition;
	
	public virtual void Start ()
	{
		initialPosition = transform.position.x;
		float currentScreen_x = Screen.width;
		float currentScreen_y = Screen.height;
		float currentAspectRatio = currentScreen_x / currentScreen_y;
		bool isAbove167 = currentAspectRatio > 1.67f;
		// Aspect ratio bands: above 1.6 up to 1.67 gives no shift. Above 1.67 up to 1.78 moves the
		// object away from x = 0 by (ratio − 1.67)·3.4. From 1.5 to 1.6 it moves toward zero by
		// (ratio's gap below 1.67)·4.9, and from 1.2 to below 1.5 the factor is 5.2. Any other
		// ratio gives no shift.
		if ( ( currentAspectRatio > 1.6f ) && !isAbove167 )
		{
			positionFix = 0;
		} //if
		else
		{
			bool isAtMost167 = currentAspectRatio <= 1.67f;
			bool isAbove178 = currentAspectRatio > 1.78f;
			if ( !isAtMost167 && !isAbove178 )
			{
				// At 16:9 (about 1.778) the shift is about 0.37, so x = -2 becomes about -2.37.
				positionFix = ( currentAspectRatio - 1.67f ) * 3.4f;
				if ( initialPosition < 0 )
				{
					positionFix *= -1;
				} //if
				else
				{
					positionFix *= 1;
				} //else
			} //if
			else
			{
				bool isBelow15 = currentAspectRatio < 1.5f;
				bool isAbove16 = currentAspectRatio > 1.6f;
				if ( !isBelow15 && !isAbove16 )
				{
					positionFix = ( 1.67f - currentAspectRatio ) * 4.9f;
					if ( initialPosition < 0 )
					{
						positionFix *= 1;
					} //if
					else
					{
						positionFix *= -1;
					} //else
				} //if
				else
				{
					bool isBelow12 = currentAspectRatio < 1.2f;
					bool isAtLeast15 = currentAspectRatio >= 1.5f;
					if ( !isBelow12 && !isAtLeast15 )
					{
						positionFix = ( 1.67f - currentAspectRatio ) * 5.2f;
						if ( initialPosition < 0 )
						{
							positionFix *= 1;
						} //if
						else
						{
							positionFix *= -1;
						} //else
					} //if
				} //else
			} //else
		} //else
		Vector3 v = transform.position;
		v.x = initialPosition + positionFix;
		transform.position = v;
	} //Start()
} //fixButtonPositionOnAllResolutions
