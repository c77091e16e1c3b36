using System;
using System.Collections.Generic;
using System.Linq;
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
	/// <summary>
	/// The size of the box that holds all the segment's colliders.
	/// </summary>
	public static Vector3 CalcMapSegmentSize(GameObject go)
	{
		Collider[] colliders = go.GetComponentsInChildren<Collider>(true);
		if (colliders.Length == 0)
			return Vector3.zero;
		Bounds bounds = colliders[0].bounds;
		foreach (Collider collider in colliders)
		{
			bounds.Encapsulate(collider.bounds.min);
			bounds.Encapsulate(collider.bounds.max);
		}
		return bounds.size;
	}
	public static int CalcMapSegmentLength(GameObject go) { return Mathf.RoundToInt(CalcMapSegmentSize(go).z); }
	/// <summary>
	/// The shadow-map globals the road shader reads: no texture and zero parameters draw no shadow.
	/// </summary>
	public static void SetDefaultShadowMap()
	{
		Shader.SetGlobalTexture("_ShadowMapTex", null);
		Shader.SetGlobalVector("_ShadowMapParams", Vector4.zero);
	}
	/// <summary>
	/// The texture covers width x height world units and starts offset units along the road.
	/// </summary>
	public static void SetShadowMap(Texture tex, float width, float height, float offset)
	{
		Shader.SetGlobalTexture("_ShadowMapTex", tex);
		Shader.SetGlobalVector("_ShadowMapParams", new Vector4(1f / width, 1f / height, offset, 1f));
	}
	public static float ToFloat(JsonData data) { return data.IsDouble ? (float)(double)data : data.IsLong ? (long)data : (int)data; }
}
public abstract class MapElement : MonoBehaviour
{
	/// <summary>
	/// Every concrete element must supply its own type and resource path prefix.
	/// </summary>
	public abstract MapElementType type { get; }
	public abstract string resPathPrefix { get; }
	public virtual float refz { get { return transform.position.z; } }
	/// <summary>
	/// Only subclasses can change this flag; outside code can only read it.
	/// </summary>
	public bool isRunning { get; protected set; }
	/// <summary>
	/// Called once, when the host comes within the map's ActivateRange.
	/// </summary>
	public virtual void Enter() { isRunning = true; }
	/// <summary>
	/// {"type":"kGem","res":"gem","x":0,"y":0,"z":50}: the element's view (resPathPrefix + res) is
	/// built under it, at the position.
	/// </summary>
	public virtual void Serialize(JsonData jsonData)
	{
		name = (string)jsonData["res"];
		transform.localPosition = new Vector3(GameWorldUtils.ToFloat(jsonData["x"]), GameWorldUtils.ToFloat(jsonData["y"]), GameWorldUtils.ToFloat(jsonData["z"]));
		GameObject view = Instantiate(Resources.Load<GameObject>(resPathPrefix + name), transform);
		view.name = "root";
	}
	public virtual JsonData ToJson()
	{
		JsonData json = new JsonData();
		json["type"] = type.ToString();
		json["res"] = name;
		json["x"] = (double)transform.localPosition.x;
		json["y"] = (double)transform.localPosition.y;
		json["z"] = (double)transform.localPosition.z;
		return json;
	}
}
public class MapElementAccelerator : MapElement
{
	public override MapElementType type { get { return MapElementType.kAccelerator; } }
	public override string resPathPrefix { get { return "Prefabs/MapElements/Accelerator/"; } }
}
public class MapElementAirBlock : MapElement
{
	public override MapElementType type { get { return MapElementType.kAirBlock; } }
	public override string resPathPrefix { get { return "Prefabs/MapElements/AirBlock/"; } }
	/// <summary>
	/// An obstacle: tagged so the host's collision sees it; "width" scales it across the road.
	/// </summary>
	public override void Serialize(JsonData jsonData)
	{
		base.Serialize(jsonData);
		gameObject.tag = Tags.colliders;
		transform.localScale = new Vector3(GameWorldUtils.ToFloat(jsonData["width"]), 1f, 1f);
	}
	public override JsonData ToJson()
	{
		JsonData json = base.ToJson();
		json["width"] = (double)transform.localScale.x;
		return json;
	}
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
	public override MapElementType type { get { return MapElementType.kAnimated; } }
	public override string resPathPrefix { get { return "Prefabs/MapElements/Animated/"; } }
	/// <summary>
	/// An offscreen element launches when it comes within this distance of the camera, still
	/// beyond the far edge of the screen.
	/// </summary>
	private const float kLaunchDistance = 60f;
	public override void Serialize(JsonData jsonData)
	{
		base.Serialize(jsonData);
		launchMode = (LaunchMode)Enum.Parse(typeof(LaunchMode), (string)jsonData["launchMode"]);
		initialVisible = (bool)jsonData["initialVisible"];
		mRootNode = transform.Find("root").gameObject;
	}
	public override JsonData ToJson()
	{
		JsonData json = base.ToJson();
		json["launchMode"] = launchMode.ToString();
		json["initialVisible"] = initialVisible;
		return json;
	}
	public override void Enter()
	{
		mCameraTrans = Camera.main.transform;
		mRootNode.SetActive(initialVisible);
		switch (launchMode)
		{
			case LaunchMode.immediate:
				Launch();
				break;
			case LaunchMode.offscreen:
				InvokeRepeating("OnLaunchTest", 0f, 0.1f);
				break;
		}
	}
	private void OnLaunchTest()
	{
		if (transform.position.z - mCameraTrans.position.z < kLaunchDistance)
		{
			CancelInvoke("OnLaunchTest");
			Launch();
		}
	}
	/// <summary>
	/// Shows the element and starts its animation (the "launch" bool of its Animator).
	/// </summary>
	private void Launch()
	{
		isRunning = true;
		mRootNode.SetActive(true);
		mRootNode.GetComponent<Animator>().SetBool("launch", true);
	}
	/// <summary>
	/// The moving part's z, once it runs.
	/// </summary>
	public override float refz { get { return isRunning ? mRootNode.transform.position.z : transform.position.z; } }
}
public class MapElementGem : MapElement
{
	public static Action onHostGetted;
	public override MapElementType type { get { return MapElementType.kGem; } }
	public override string resPathPrefix { get { return "Prefabs/MapElements/Gem/"; } }
	/// <summary>
	/// A kinematic body makes the trigger of its view report to this object, as Unity does for a
	/// rigidbody's colliders.
	/// </summary>
	public override void Serialize(JsonData jsonData)
	{
		base.Serialize(jsonData);
		gameObject.AddComponent<Rigidbody>().isKinematic = true;
	}
	private void OnTriggerEnter(Collider other)
	{
		if (isRunning && other.GetComponentInParent<MotorcycleHost>() != null)
		{
			isRunning = false;
			gameObject.SetActive(false);
			if (onHostGetted != null)
				onHostGetted();
		}
	}
	public override JsonData ToJson() { return base.ToJson(); }
	public override void Enter() { base.Enter(); }
	static MapElementGem() { }
}
public class MapElementJumpingPlatform : MapElement
{
	public override MapElementType type { get { return MapElementType.kJumpingPlatform; } }
	public override string resPathPrefix { get { return "Prefabs/MapElements/JumpingPlatform/"; } }
	public Rocket rocket { get; private set; }
	/// <summary>
	/// Puts a fireworks rocket for the host to take above the platform.
	/// </summary>
	public override void Enter()
	{
		base.Enter();
		rocket = Instantiate(Resources.Load<GameObject>("Prefabs/MapElements/Rocket"), transform).GetComponent<Rocket>();
		rocket.transform.localPosition = new Vector3(0f, 1.5f, 0f);
	}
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
	public Transform mapSegmentsNode { get { return mMapSegmentsNode; } }
	public Transform mapElementsNode { get { return mMapElementsNode; } }
	public List<Motorcycle> players { get { return mPlayers; } }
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
	private JsonData mJsonData;
	/// <summary>
	/// While playing: the road's segments move ahead as the host passes them, elements within
	/// ActivateRange ahead of the host enter, those DestroyRange behind it go, the ranks sort, and
	/// the race completes when the host reaches mapLength.
	/// </summary>
	private void LateUpdate()
	{
		if (!mIsPlaying)
			return;
		float hostZ = mHostTrans.position.z;
		while (mCycleMapFillLength - hostZ < cycleMapViewDistance)
		{
			MapSegmentObject segment = mMapSegmentBuffer[mMapSegmentBufferIndex];
			segment.segmentObject.localPosition = new Vector3(0f, 0f, mCycleMapFillLength);
			mCycleMapFillLength += segment.length;
			mMapSegmentBufferIndex = (mMapSegmentBufferIndex + 1) % mMapSegmentBuffer.Length;
		}
		while (mMapElementIndex < mMapElementLength && mMapElements[mMapElementIndex].refz - hostZ < ActivateRange)
		{
			MapElement element = mMapElements[mMapElementIndex++];
			element.gameObject.SetActive(true);
			element.Enter();
			mActivateds.Add(element);
		}
		for (int i = mActivateds.Count - 1; i >= 0; i--)
		{
			if (hostZ - mActivateds[i].refz > DestroyRange)
			{
				Destroy(mActivateds[i].gameObject);
				mActivateds.RemoveAt(i);
			}
		}
		SortPlayerRank();
		gameProgress = Mathf.Clamp01(hostZ / mapLength);
		if (hostZ >= mapLength)
		{
			Stop();
			if (onGameCompleted != null)
				onGameCompleted();
		}
	}
	public float GetMapProgress() { return gameProgress; }
	private void OnAIBeAttacked(Motorcycle sender, Motorcycle aggressor, int combo)
	{
		if (onAIBeAttacked != null)
			onAIBeAttacked(sender, aggressor, combo);
	}
	public void Play()
	{
		mIsPlaying = true;
		foreach (Motorcycle player in mPlayers)
			player.Play();
	}
	public void Stop()
	{
		mIsPlaying = false;
		foreach (Motorcycle player in mPlayers)
			player.Stop();
	}
	/// <summary>
	/// The AI riders start on a grid ahead of the host: aiGenerateWidthSegments across
	/// aiGenerateWidth, rows aiGenerateGridHeight apart from aiGenerateOffsetZ on.
	/// </summary>
	public void InitPlayers(List<AITemplate> aiList)
	{
		for (int i = 0; i < aiList.Count; i++)
		{
			int column = i % aiGenerateWidthSegments;
			int row = i / aiGenerateWidthSegments;
			MotorcycleAI ai = MotorcycleAI.Create(this, aiList[i]);
			ai.host = mHost;
			ai.transform.position = new Vector3(aiGenerateWidth * ((column + 0.5f) / aiGenerateWidthSegments - 0.5f), 0f, mHostTrans.position.z + aiGenerateOffsetZ + row * aiGenerateGridHeight);
			ai.targetX = ai.transform.position.x;
		}
		SortPlayerRank();
	}
	/// <summary>
	/// Rank 1 is the rider furthest along the road.
	/// </summary>
	public void SortPlayerRank()
	{
		mPlayers.Sort((a, b) => b.transform.position.z.CompareTo(a.transform.position.z));
		for (int i = 0; i < mPlayers.Count; i++)
			mPlayers[i].SetRank(i + 1);
	}
	/// <summary>
	/// The level's JSON with the elements as they are now.
	/// </summary>
	public JsonData ToJson()
	{
		JsonData json = new JsonData();
		json["length"] = (double)mapLength;
		json["segments"] = mJsonData["segments"];
		if (mJsonData.ContainsKey("shadowMap"))
			json["shadowMap"] = mJsonData["shadowMap"];
		JsonData elements = new JsonData();
		elements.SetJsonType(JsonType.Array);
		foreach (MapElement element in mMapElements)
		{
			if (element != null)
				elements.Add(element.ToJson());
		}
		json["elements"] = elements;
		return json;
	}
	/// <summary>
	/// levelResPath: the level's JSON under Resources (LevelTemplate.resPath).
	/// </summary>
	public void Serialize(string levelResPath, bool needShadowMap)
	{
		Serialize(JsonMapper.ToObject(Resources.Load<TextAsset>(levelResPath).text), needShadowMap);
	}
	/// <summary>
	/// {"length": race length, "segments": [segment view paths, repeated along the road],
	/// "shadowMap": {"texture", "width", "height", "offset"} (optional),
	/// "elements": [element JSON, see MapElement.Serialize]}.
	/// </summary>
	public void Serialize(JsonData jsonData, bool needShadowMap)
	{
		mJsonData = jsonData;
		mPlayers = new List<Motorcycle>();
		mActivateds = new List<MapElement>();
		mapLength = GameWorldUtils.ToFloat(jsonData["length"]);
		mMapSegmentsNode = new GameObject("MapSegments").transform;
		mMapSegmentsNode.SetParent(transform, false);
		mMapElementsNode = new GameObject("MapElements").transform;
		mMapElementsNode.SetParent(transform, false);

		JsonData segments = jsonData["segments"];
		List<MapSegmentObject> buffer = new List<MapSegmentObject>();
		length = 0f;
		for (int i = 0; i < segments.Count; i++)
			length += GameWorldUtils.CalcMapSegmentLength(Resources.Load<GameObject>((string)segments[i]));
		// 循环路段：铺满可视距离再多两段，落在后面的路段挪到最前面
		mCycleMapFillLength = 0f;
		for (int i = 0; mCycleMapFillLength < cycleMapViewDistance + 2f * length / segments.Count || i % segments.Count != 0; i++)
		{
			GameObject view = Resources.Load<GameObject>((string)segments[i % segments.Count]);
			MapSegmentObject segment = new MapSegmentObject();
			segment.length = GameWorldUtils.CalcMapSegmentLength(view);
			segment.segmentObject = Instantiate(view, mMapSegmentsNode).transform;
			segment.segmentObject.localPosition = new Vector3(0f, 0f, mCycleMapFillLength);
			mCycleMapFillLength += segment.length;
			buffer.Add(segment);
		}
		mMapSegmentBuffer = buffer.ToArray();
		mMapSegmentBufferIndex = 0;

		if (needShadowMap && jsonData.ContainsKey("shadowMap"))
		{
			JsonData shadowMap = jsonData["shadowMap"];
			GameWorldUtils.SetShadowMap(Resources.Load<Texture>((string)shadowMap["texture"]), GameWorldUtils.ToFloat(shadowMap["width"]), GameWorldUtils.ToFloat(shadowMap["height"]), GameWorldUtils.ToFloat(shadowMap["offset"]));
		}
		else
		{
			GameWorldUtils.SetDefaultShadowMap();
		}

		JsonData elements = jsonData["elements"];
		List<MapElement> list = new List<MapElement>();
		for (int i = 0; i < elements.Count; i++)
		{
			GameObject go = new GameObject();
			go.transform.SetParent(mMapElementsNode, false);
			MapElement element;
			switch ((MapElementType)Enum.Parse(typeof(MapElementType), (string)elements[i]["type"]))
			{
				case MapElementType.kAccelerator: element = go.AddComponent<MapElementAccelerator>(); break;
				case MapElementType.kAirBlock: element = go.AddComponent<MapElementAirBlock>(); break;
				case MapElementType.kAnimated: element = go.AddComponent<MapElementAnimated>(); break;
				case MapElementType.kGem: element = go.AddComponent<MapElementGem>(); break;
				default: element = go.AddComponent<MapElementJumpingPlatform>(); break;
			}
			element.Serialize(elements[i]);
			go.SetActive(false);
			list.Add(element);
		}
		// A stable sort: elements at the same z keep the order of the JSON.
		mMapElements = list.OrderBy(e => e.refz).ToArray();
		mMapElementLength = mMapElements.Length;
		mMapElementIndex = 0;
	}
	public void AddPlayer(Motorcycle player)
	{
		mPlayers.Add(player);
		if (player is MotorcycleHost)
		{
			mHost = (MotorcycleHost)player;
			mHostTrans = player.transform;
		}
		else
		{
			player.onBeAttacked += OnAIBeAttacked;
		}
	}
	public void RemovePlayer(Motorcycle player)
	{
		mPlayers.Remove(player);
		player.onBeAttacked -= OnAIBeAttacked;
	}
	public class MapSegmentObject
	{
		public float length;
		public Transform segmentObject;
	}
}
