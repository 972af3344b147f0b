/*
 * Lists ad placements: top, bottom and the four corners.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top, Bottom,
		TopLeft, TopRight,
		BottomLeft, BottomRight
	}
}
