/*
 * Static values shared across the game: video load flags, a fly time and the tutorial level count,
 * which defaults to 5.
 */
using UnityEngine;

class CentralVariables
{
    
    public static bool isVideoLoaded;//反馈视屏状态，不是视屏的话为false
    public static bool isRewardedVideoLoaded;//相同的逻辑
    [Range(0.1f, 1f)]//Slider用
    public static float FlyTime;
	public static int TutorialsLevels = 5;

}
