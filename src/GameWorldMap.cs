using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class GameWorldUtils
{
	/// <summary>
	/// Unity layer indices range from 0 to 31. Each value here must name the same layer in the
	/// project's layer settings, and masks built as 1 &lt;&lt; Layer_Road depend on that range.
	/// </summary>
	public const int Layer_Wheel = 9;
	public const int Layer_Road = 10;
	public const int Layer_Motor = 11;
	public const int Layer_Gem = 12;
	public const int Layer_AccelerationRibbon = 13;
	public const int Layer_Walker = 14;
	public const int Layer_Vehicle = 15;
	public const int Layer_Rocket = 16;
	public const int Layer_Grenade = 17;
	public const int Layer_Obstacle = 18;
	public const int Layer_SlowZone = 19;
	public static Vector3 CalcMapSegmentSize(GameObject go) { return Vector3.zero; }
	public static int CalcMapSegmentLength(GameObject go) { return 0; }
	public static void SetDefaultShadowMap() { }
	public static void SetShadowMap(Texture tex, float width, float height, float offset) { }
}
public abstract class MapElement : MonoBehaviour
{
	/// <summary>
	/// Every concrete element must supply its own type and resource path prefix.
	/// </summary>
	public abstract MapElementType type { get; }
	public abstract string resPathPrefix { get; }
	public virtual float refz { get; }
	/// <summary>
	/// Only subclasses can change this flag; outside code can only read it.
	/// </summary>
	public bool isRunning { get; protected set; }
	public virtual void Enter() { }
	public virtual void Serialize(JsonData jsonData) { }
	public virtual JsonData ToJson() { return null; }
}
public class MapElementAccelerator : MapElement
{
	public override MapElementType type { get; }
	public override string resPathPrefix { get; }
}
public class MapElementAirBlock : MapElement
{
	public override MapElementType type { get; }
	public override string resPathPrefix { get; }
	public override void Serialize(JsonData jsonData) { }
	public override JsonData ToJson() { return null; }
}
public class MapElementAnimated : MapElement
{
	/// <summary>
	/// Unity saves this public enum in scenes and prefabs by its integer value. Keep the numbers
	/// fixed when adding or reordering members, or saved elements change mode.
	/// </summary>
	public enum LaunchMode
	{
		immediate = 0,
		offscreen = 1,
		none = 2,
	}
	public LaunchMode launchMode;
	public bool initialVisible;
	private Transform mCameraTrans;
	private GameObject mRootNode;
	public override MapElementType type { get; }
	public override string resPathPrefix { get; }
	public override void Serialize(JsonData jsonData) { }
	public override JsonData ToJson() { return null; }
	public override void Enter() { }
	private void OnLaunchTest() { }
	private void Launch() { }
	public override float refz { get; }
}
public class MapElementGem : MapElement
{
	public static Action onHostGetted;
	public override MapElementType type { get; }
	public override string resPathPrefix { get; }
	public override void Serialize(JsonData jsonData) { }
	private void OnTriggerEnter(Collider other) { }
	public override JsonData ToJson() { return null; }
	public override void Enter() { }
	static MapElementGem() { }
}
public class MapElementJumpingPlatform : MapElement
{
	public override MapElementType type { get; }
	public override string resPathPrefix { get; }
	public Rocket rocket { get; private set; }
	public override void Enter() { }
}
public class GameWorldMap : MonoBehaviour
{
	public float ActivateRange;
	public float DestroyRange;
	public int aiGenerateWidthSegments;
	public float aiGenerateWidth;
	public float aiGenerateGridHeight;
	public float aiGenerateOffsetZ;
	public float cycleMapViewDistance;
	public Action onGameCompleted;
	/// <summary>
	/// The int argument has the same position as the combo parameter of OnAIBeAttacked, after the
	/// attacked rider and the aggressor.
	/// </summary>
	public Action<Motorcycle, Motorcycle, int> onAIBeAttacked;
	public Transform mapSegmentsNode { get; }
	public Transform mapElementsNode { get; }
	public List<Motorcycle> players { get; }
	private Transform mMapSegmentsNode;
	private Transform mMapElementsNode;
	public float mapLength;
	public float gameProgress;
	public float length;
	private bool mIsPlaying;
	private int mMapElementLength;
	private int mMapElementIndex;
	private MapElement[] mMapElements;
	private List<MapElement> mActivateds;
	private List<Motorcycle> mPlayers;
	private MotorcycleHost mHost;
	private Transform mHostTrans;
	private MapSegmentObject[] mMapSegmentBuffer;
	private int mMapSegmentBufferIndex;
	private float mCycleMapFillLength;
	private void LateUpdate() { }
	private void OnAIBeAttacked(Motorcycle sender, Motorcycle aggressor, int combo) { }
	public void Play() { }
	public void Stop() { }
	public void InitPlayers(List<AITemplate> aiList) { }
	public void SortPlayerRank() { }
	public JsonData ToJson() { return null; }
	public void Serialize(string levelResPath, bool needShadowMap) { }
	public void Serialize(JsonData jsonData, bool needShadowMap) { }
	public void AddPlayer(Motorcycle player) { }
	public void RemovePlayer(Motorcycle player) { }
	public class MapSegmentObject
	{
		public float length;
		public Transform segmentObject;
	}
}
