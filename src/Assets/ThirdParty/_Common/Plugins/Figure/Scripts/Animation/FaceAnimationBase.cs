/*
 * Plays eye and mouth expressions by shifting the mainTextureOffset of the eye and mouth materials
 * across a grid of cells. ImportXML_FaceAnimationData loads an XML resource, chosen by character
 * type, into serialized key lists, and the lookup dictionaries are built lazily from those lists.
 * Playing a face key picks one random variant and starts its eye and mouth sequences at frame 0.
 * Each frame with a positive time queues a PlayAnimData step, and Update counts it down and plays
 * the next frame. Editor helpers list, find and rename keys, and convert between a cell index and
 * a texture offset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

/// <summary>
/// One frame of a sequence: the texture offset to apply and how many seconds it stays. A time of
/// zero or less holds this frame and ends the sequence.
/// </summary>
[System.Serializable]
public class FaceMtlInfo {
	public Vector2 offset;
	public float time;
}

/// <summary>
/// A frame sequence with its loop flag, used as the dictionary value. It keeps the list reference
/// it is given.
/// </summary>
[System.Serializable]
public class FaceBindInfo {
	public bool loop;
	public List<FaceMtlInfo> bindFaceMtlInfo;

	public FaceBindInfo(bool loop, List<FaceMtlInfo> bindFaceMtInfo)
	{
		this.loop = loop;
		this.bindFaceMtlInfo = bindFaceMtInfo;
	}
}

/// <summary>
/// The serialized form of one keyed sequence. Keys live in lists and are turned into dictionaries
/// by SetDictionaryInfo. The parameterless constructor is used by the XML import.
/// </summary>
[System.Serializable]
public class KeyFaceBindInfoItem {
	public string key;
	public bool loop;
	public List<FaceMtlInfo> bindFaceMtlInfo;

	public KeyFaceBindInfoItem(string key, bool loop, List<FaceMtlInfo> bindFaceMtInfo) {
		this.key = key;
		this.loop = loop;
		this.bindFaceMtlInfo = bindFaceMtInfo;
	}

	public KeyFaceBindInfoItem() {
		this.key = null;
		this.loop = false;
		this.bindFaceMtlInfo = new List<FaceMtlInfo>();
	}
}

/// <summary>
/// A face key and its variants. Each FaceInfo pairs an eye key with a mouth key, and one variant is
/// picked at random when the key is played.
/// </summary>
[System.Serializable]
public class KeyFaceInfoItem {
	public string key;
	public List<FaceInfo> faceInfos;

	public KeyFaceInfoItem(string key, List<FaceInfo> faceInfos) {
		this.key = key;
		this.faceInfos = faceInfos;
	}

	public KeyFaceInfoItem() {
		this.key = null;
		this.faceInfos = new List<FaceInfo>();
	}
}

/// <summary>
/// A pending step: the material array it drives, the seconds left, the key, and the frame index to
/// play next. Face steps use index -1 because they do not need one. isRemoved marks a cancelled
/// step, which Update drops on its next pass.
/// </summary>
public class PlayAnimData {
	public Material[] faceMtInfos;
	public float time;
	public string key;
	public int index;
	public bool isRemoved;

	public PlayAnimData(Material[] faceMtInfos, float time, string key) {
		this.faceMtInfos = faceMtInfos;
		this.time = time;
		this.key = key;
		this.index = -1;
	}

	public PlayAnimData(Material[] faceMtInfos, float time, string key, int index) {
		this.faceMtInfos = faceMtInfos;
		this.time = time;
		this.key = key;
		this.index = index;
	}
}

public class FaceAnimationBase : MonoBehaviour {

	[HideInInspector]
	[SerializeField]
	public string faceAnimationPath;

	[SerializeField]
	[HideInInspector]
	protected eCharacterFaceType charType;
	/// <summary>
	/// Runs only when the value changes. It re-derives the resource path and reloads all XML data,
	/// which replaces any edits made to the key lists.
	/// </summary>
	public eCharacterFaceType CharType {
		get { return this.charType; }
		set {
			if (this.charType == value) {
				return;
			}
			this.charType = value;
			SetAnimationPath(charType);
			ImportXML_FaceAnimationData();
		}
	}

	[SerializeField]
	[HideInInspector]
	private SkinnedMeshRenderer targetSkinnedMesh;
	/// <summary>
	/// Re-reads the eye and mouth materials from the new renderer. Assigning null leaves the
	/// previous targetFaceMtInfos in place, because _SetSkinnedMaterials then returns early.
	/// </summary>
	public SkinnedMeshRenderer TargetSkinnedMesh {
		get { return this.targetSkinnedMesh; }
		set {
			if (this.targetSkinnedMesh == value) {
				return;
			}
			this.targetSkinnedMesh = value;
			_SetSkinnedMaterials(null);
		}
	}

	/// <summary>
	/// One pending-step queue per category, filled by the play methods and drained in
	/// UpdateFaceAnimation.
	/// </summary>
	private List<PlayAnimData> faceAnims = new List<PlayAnimData>();
	private List<PlayAnimData> mouthAnims = new List<PlayAnimData>();
	private List<PlayAnimData> eyeAnims = new List<PlayAnimData>();

	[HideInInspector]
	[SerializeField]
	private Vector2 mtOffset;
	/// <summary>
	/// This is the size of one cell in UV units, and setting it recomputes the grid. For example,
	/// (0.25, 0.5) gives 4 columns and 2 rows.
	/// </summary>
	public Vector2 MtOffset {
		get {
			return this.mtOffset;
		}
		set {
			if (this.mtOffset == value) {
				return;
			}
			this.mtOffset = value;
			GetCountMtOffset();
		}
	}
	/// <summary>
	/// The number of grid cells. With 4 columns and 2 rows it is 8.
	/// </summary>
	public int CountMtOffset { get { return (int)(this.rowColumnMtOffset.x * this.rowColumnMtOffset.y); } }

	[HideInInspector]
	[SerializeField]
	private Vector2 rowColumnMtOffset;

	[SerializeField]
	[HideInInspector]
	private List<KeyFaceInfoItem> faceKeys;
	public List<KeyFaceInfoItem> FaceKeys {
		get {
				return faceKeys;
		}
	}

	[SerializeField]
	[HideInInspector]
	private List<KeyFaceBindInfoItem> eyeKeys;
	public List<KeyFaceBindInfoItem> EyeKeys {
		get {
			return eyeKeys;
		}
	}
	[SerializeField]
	[HideInInspector]
	private List<KeyFaceBindInfoItem> mouthKeys;
	public List<KeyFaceBindInfoItem> MouthKeys {
		get {
			return mouthKeys;
		}
	}

	[HideInInspector]
	[SerializeField]
	private Material[] targetFaceMtInfos;

	private Dictionary<string, FaceBindInfo> eyeBindInfo;
	/// <summary>
	/// Rebuilt when the cache is missing or when its count differs from EyeKeys. A rename that
	/// keeps the count is not picked up until the next rebuild.
	/// </summary>
	public Dictionary<string, FaceBindInfo> EyeBindInfoDic {
		get {
			if (eyeBindInfo == null || EyeKeys.Count != eyeBindInfo.Count) {
				SetDictionaryInfo(EyeKeys, out eyeBindInfo);
			}
			return eyeBindInfo;
		}
	}
	private Dictionary<string, FaceBindInfo> mouthBindInfo;
	public Dictionary<string, FaceBindInfo> MouthBindInfoDic {
		get {
			if (mouthBindInfo == null || MouthKeys.Count != mouthBindInfo.Count) {
				SetDictionaryInfo(MouthKeys, out mouthBindInfo);
			}
			return mouthBindInfo;
		}
	}
	private Dictionary<string, List<FaceInfo>> faceInfo;
	/// <summary>
	/// Built only while the cache is null, which InitData resets. Changes to FaceKeys after the
	/// build are not seen until then.
	/// </summary>
	public Dictionary<string, List<FaceInfo>> FaceInfoDic {
		get {
			if (faceInfo == null) {
				SetDictionaryInfo(FaceKeys, out faceInfo);
			}
			return faceInfo;
		}
	}

	/// <summary>
	/// Counts materials whose name contains the EYE or MOUTH enum name. A name containing both
	/// counts once.
	/// </summary>
	protected int GetMaterialSize(Material[] mt) {
		int result = 0;
		for (int i = 0; i < mt.Length; ++i) {
			if (mt[i].name.Contains(eFaceMtlType.EYE.ToString()) || mt[i].name.Contains(eFaceMtlType.MOUTH.ToString())) {
				result++;
			}
		}
		return result;
	}

	/// <summary>
	/// Fills a two-slot array indexed by the eFaceMtlType value cast to int, taken from
	/// sharedMaterials. Because they are shared materials, offset changes reach every renderer that
	/// uses them. EYE is tested first, so a name containing both goes to the EYE slot. A later
	/// match replaces an earlier one.
	/// </summary>
	protected Material[] _SetSkinnedMaterials(SkinnedMeshRenderer skinnedMesh) {
		if (skinnedMesh == null) {
			if (TargetSkinnedMesh == null) {
				return null;
			}
			skinnedMesh = TargetSkinnedMesh;
		}
		targetFaceMtInfos = new Material[2];
		Material[] mts = skinnedMesh.sharedMaterials;
		for (int i = 0; i < mts.Length; i++) {
			if (mts[i]) {
				if (mts[i].name.Contains(eFaceMtlType.EYE.ToString())) {
					targetFaceMtInfos[(int)eFaceMtlType.EYE] = mts[i];
				} else if (mts[i].name.Contains(eFaceMtlType.MOUTH.ToString())) {
					targetFaceMtInfos[(int)eFaceMtlType.MOUTH] = mts[i];
				}
			}
		}
		return targetFaceMtInfos;
	}

	/// <summary>
	/// Builds a two-slot array from the renderer's materials property, for the play overloads that
	/// take a Material[]. Callers can use it to drive a renderer other than TargetSkinnedMesh.
	/// </summary>
	public static Material[] SetSkinnedMaterials(SkinnedMeshRenderer skinnedMesh) {
		Material[] mts = new Material[2];
		Material[] sms = skinnedMesh.materials;
		for (int i = 0; i < sms.Length; i++) {
			if (sms[i]) {
				if (sms[i].name.Contains(eFaceMtlType.EYE.ToString())) {
					skinnedMesh.materials[i] = new Material(sms[i]);
					mts[(int)eFaceMtlType.EYE] = skinnedMesh.materials[i];
				} else if (sms[i].name.Contains(eFaceMtlType.MOUTH.ToString())) {
					skinnedMesh.materials[i] = new Material(sms[i]);
					mts[(int)eFaceMtlType.MOUTH] = skinnedMesh.materials[i];
				}
			}
		}
		return mts;
	}
	
	#region Dictionary
	/// <summary>
	/// Dictionary.Add throws on a duplicate or null key. A null list gives an empty dictionary.
	/// </summary>
	private void SetDictionaryInfo(List<KeyFaceBindInfoItem> bindInfo, out Dictionary<string, FaceBindInfo> bindDic) {
		bindDic = new Dictionary<string, FaceBindInfo>();
		if (bindInfo != null) {
			foreach (KeyFaceBindInfoItem item in bindInfo) {
				bindDic.Add(item.key, new FaceBindInfo(item.loop, item.bindFaceMtlInfo));
			}
		}
	}

	private void SetDictionaryInfo(List<KeyFaceInfoItem> faceInfo, out Dictionary<string, List<FaceInfo>> faceDic) {
		faceDic = new Dictionary<string, List<FaceInfo>>();
		if (faceInfo != null) {
			foreach (KeyFaceInfoItem item in faceInfo) {
				faceDic.Add(item.key, item.faceInfos);
			}
		}
	}
	#endregion

	/// <summary>
	/// The grid size is the ceiling of 1 divided by the cell size. For example, 0.3 gives 3.33,
	/// which rounds up to 4 columns.
	/// </summary>
	public void GetCountMtOffset() {
		rowColumnMtOffset = new Vector2(Mathf.CeilToInt(1 / mtOffset.x), Mathf.CeilToInt(1 / mtOffset.y));
	}

	/// <summary>
	/// Index 0 or below gives the zero offset. Example with 4 columns and cells of 0.25 x 0.5:
	/// index 6 gives column 6 % 4 = 2 and row 6 / 4 = 1, so the offset is (0.5, 0.5).
	/// </summary>
	public Vector2 GetMtOffset(int index) {
		Vector2 newOffset = Vector2.zero;
		if (index > 0) {
			newOffset = new Vector2((int)(index % rowColumnMtOffset.x) * mtOffset.x, (int)(index / rowColumnMtOffset.x) * mtOffset.y);
		}
		return newOffset;
	}

	/// <summary>
	/// Builds consecutive labels. Format "{0}", count 3 and start 1 give "1", "2", "3".
	/// </summary>
	public string[] GetIntOptionValues(string format, int count, int startIndex) {
		List<string> result = new List<string>();
		for (int i = 0; i < count; ++i) {
			result.Add(string.Format(format, startIndex + i));
		}
		return result.ToArray();
	}

	/// <summary>
	/// The inverse of GetMtIndex's partner, GetMtOffset. An offset of (0.5, 0.5) with cells of 0.25
	/// x 0.5 gives horizontal 2 and vertical 1, so the index is 1 * 4 + 2 = 6. Components of zero
	/// or below count as 0.
	/// </summary>
	public int GetMtIndex(Vector2 offset) {
		int horizontal = 0;
		int vertical = 0;
		if (offset.x > 0) {
			horizontal = (int)(offset.x / mtOffset.x);
		}
		if (offset.y > 0) {
			vertical = (int)(offset.y / mtOffset.y);
		}
		return vertical * (int)rowColumnMtOffset.x + horizontal;
	}

	#region 페이스 애니메이션 편집
	/// <summary>
	/// Returns false if the key already exists in that category, using ordinal string comparison.
	/// Any other category value always returns true.
	/// </summary>
	public bool CanAddKey(string key, eFaceCategory category) {
		if (category == eFaceCategory.FACE) {
			if (FaceKeys != null) {
				foreach (KeyFaceInfoItem item in FaceKeys) {
					if (string.Equals(item.key, key)) {
						return false;
					}
				}
			}
		} else if (category == eFaceCategory.MOUTH) {
			if (MouthKeys != null) {
				foreach (KeyFaceBindInfoItem item in MouthKeys) {
					if (string.Equals(item.key, key)) {
						return false;
					}
				}
			}
		} else if (category == eFaceCategory.EYE) {
			if (EyeKeys != null) {
				foreach (KeyFaceBindInfoItem item in EyeKeys) {
					if (string.Equals(item.key, key)) {
						return false;
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Returns the key's position in that category's list, or -1 when it is not found.
	/// </summary>
	public int GetIndexByKey(string key, eFaceCategory category) {
		if (category == eFaceCategory.FACE) {
			if (FaceKeys != null) {
				for (int i = 0; i < FaceKeys.Count; ++i) {
					if (string.Equals(FaceKeys[i].key, key)) {
						return i;
					}
				}
			}
		} else if (category == eFaceCategory.MOUTH) {
			if (MouthKeys != null) {
				for (int i = 0; i < MouthKeys.Count; ++i) {
					if (string.Equals(MouthKeys[i].key, key)) {
						return i;
					}
				}
			}
		} else if (category == eFaceCategory.EYE) {
			if (EyeKeys != null) {
				for (int i = 0; i < EyeKeys.Count; ++i) {
					if (string.Equals(EyeKeys[i].key, key)) {
						return i;
					}
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns null when the list is null or the index is not below its count.
	/// </summary>
	public string GetKeyByIndex(int index, eFaceCategory category) {
		if (category == eFaceCategory.FACE) {
			if (FaceKeys != null && FaceKeys.Count > index) {
				return FaceKeys[index].key;
			}
		} else if (category == eFaceCategory.MOUTH) {
			if (MouthKeys != null && MouthKeys.Count > index) {
				return MouthKeys[index].key;
			}
		} else if (category == eFaceCategory.EYE) {
			if (EyeKeys != null && EyeKeys.Count > index) {
				return EyeKeys[index].key;
			}
		}
		return null;
	}

	public string[] GetKeys(eFaceCategory category) {
		List<string> result = new List<string>();
		if (category == eFaceCategory.FACE) {
			if (FaceKeys != null) {
				foreach (KeyFaceInfoItem item in FaceKeys) {
					result.Add(item.key);
				}
			}
		} else if (category == eFaceCategory.MOUTH) {
			if (MouthKeys != null) {
				foreach (KeyFaceBindInfoItem item in MouthKeys) {
					result.Add(item.key);
				}
			}
		} else if (category == eFaceCategory.EYE) {
			if (EyeKeys != null) {
				foreach (KeyFaceBindInfoItem item in EyeKeys) {
					result.Add(item.key);
				}
			}
		}
		return result.ToArray();
	}

	/// <summary>
	/// Renames in place with no duplicate check. The cached dictionaries keep the old key until
	/// they are rebuilt, as described on EyeBindInfoDic and FaceInfoDic.
	/// </summary>
	public void SetKeyByIndex(int index, eFaceCategory category, string key) {
		if (category == eFaceCategory.FACE) {
			if (FaceKeys != null && FaceKeys.Count > index) {
				FaceKeys[index].key = key;
			}
		} else if (category == eFaceCategory.MOUTH) {
			if (MouthKeys != null && MouthKeys.Count > index) {
				MouthKeys[index].key = key;
			}
		} else if (category == eFaceCategory.EYE) {
			if (EyeKeys != null && EyeKeys.Count > index) {
				EyeKeys[index].key = key;
			}
		}
	}
	#endregion

	#region 페이스 애니메이션 실행
	void Update() {
		UpdateFaceAnimation();
	}

	/// <summary>
	/// Processes eyes, then mouths, then faces. An expired step replays its stored frame through
	/// the matching play method, which may append the next step to the same list, and the expired
	/// step is then removed. An expired face step replays its face key and picks a new random
	/// variant, so a variant with a positive time keeps repeating.
	/// </summary>
	private void UpdateFaceAnimation() {
		for (int i = 0; i < eyeAnims.Count; i++) {
			if (eyeAnims[i].isRemoved) {
				eyeAnims.RemoveAt(i);
				continue;
			}
			// Time.deltaTime is scaled time, so the countdown follows Time.timeScale.
			eyeAnims[i].time -= Time.deltaTime;
			if (eyeAnims[i].time <= 0) {
				_PlayEyeAnimation(eyeAnims[i].faceMtInfos, eyeAnims[i].key, eyeAnims[i].index);
				eyeAnims.RemoveAt(i);
			}
		}
		for (int i = 0; i < mouthAnims.Count; i++) {
			if (mouthAnims[i].isRemoved) {
				mouthAnims.RemoveAt(i);
				continue;
			}
			mouthAnims[i].time -= Time.deltaTime;
			if (mouthAnims[i].time <= 0) {
				_PlayMouthAnimation(mouthAnims[i].faceMtInfos, mouthAnims[i].key, mouthAnims[i].index);
				mouthAnims.RemoveAt(i);
			}
		}

		for (int i = 0; i < faceAnims.Count; i++) {
			if (faceAnims[i].isRemoved) {
				faceAnims.RemoveAt(i);
				continue;
			}
			faceAnims[i].time -= Time.deltaTime;
			if (faceAnims[i].time <= 0) {
				_PlayFaceAnimation(faceAnims[i].faceMtInfos, faceAnims[i].key);
				faceAnims.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Matches the material array by reference and flags only the first matching step. The step
	/// stays in the list until the next Update pass removes it.
	/// </summary>
	private void StopFaceMtAnimation(Material[] faceMtInfos) {
		for (int i = 0; i < faceAnims.Count; i++) {
			if (faceAnims[i].faceMtInfos == faceMtInfos) {
				faceAnims[i].isRemoved = true;
				return;
			}
		}
	}

	private void StopEyeMtAnimation(Material[] faceMtInfos) {
		for (int i = 0; i < eyeAnims.Count; i++) {
			if (eyeAnims[i].faceMtInfos == faceMtInfos) {
				eyeAnims[i].isRemoved = true;
				return;
			}
		}
	}

	private void StopMouthMtAnimation(Material[] faceMtInfos) {
		for (int i = 0; i < mouthAnims.Count; i++) {
			if (mouthAnims[i].faceMtInfos == faceMtInfos) {
				mouthAnims[i].isRemoved = true;
				return;
			}
		}
	}

	/// <summary>
	/// Drives the materials found on TargetSkinnedMesh and does nothing while no renderer is
	/// assigned.
	/// </summary>
	public void _PlayFaceAnimation(string faceKey) {
		if (TargetSkinnedMesh == null) {
			return;
		}
		_PlayFaceAnimation(targetFaceMtInfos, faceKey);
	}

	/// <summary>
	/// An unknown key is ignored. Any pending face step for this array is cancelled. Random.Range
	/// with int arguments excludes its upper bound, so every variant can be picked. The eye and
	/// mouth sequences start at frame 0, and a face step is queued only if the variant's time is
	/// positive.
	/// </summary>
	public void _PlayFaceAnimation(Material[] faceMtInfos, string faceKey) {
		if (!FaceInfoDic.ContainsKey(faceKey)) {
			return;
		}
		StopFaceMtAnimation(faceMtInfos);
		FaceInfo selectedFInfo = FaceInfoDic[faceKey][Random.Range(0, FaceInfoDic[faceKey].Count)];
		_PlayEyeAnimation(faceMtInfos, selectedFInfo.eyeKey, 0);
		_PlayMouthAnimation(faceMtInfos, selectedFInfo.mouthKey, 0);
		if (selectedFInfo.time > 0) {
			faceAnims.Add(new PlayAnimData(faceMtInfos, selectedFInfo.time, faceKey));
		}
	}

	public void _PlayEyeAnimation(string eyeKey, int index) {
		if (TargetSkinnedMesh == null) {
			return;
		}
		_PlayEyeAnimation(targetFaceMtInfos, eyeKey, index);
	}

	/// <summary>
	/// The order is: check the key, check the material slot, cancel the pending eye step, check for
	/// an empty sequence, apply the frame at index, then queue the next frame. The index must be
	/// within the sequence. Example with 3 frames and a positive time at index 2: the next index is
	/// 3, which wraps to 0 when looping. Without looping, 3 is not below 3, so nothing is queued
	/// and the last frame stays.
	/// </summary>
	public void _PlayEyeAnimation(Material[] faceMtInfos, string eyeKey, int index) {
		if (!EyeBindInfoDic.ContainsKey(eyeKey)) {
			return;
		}
		if (faceMtInfos[(int)eFaceMtlType.EYE] == null) {
			return;
		}
		StopEyeMtAnimation(faceMtInfos);
		FaceBindInfo bItem = EyeBindInfoDic[eyeKey];
		if (bItem.bindFaceMtlInfo == null || bItem.bindFaceMtlInfo.Count == 0) {
			return;
		}
		float elaseTime = bItem.bindFaceMtlInfo[index].time;
		ChangeMaterialOffset(faceMtInfos, eFaceMtlType.EYE, bItem.bindFaceMtlInfo[index].offset);
		if (elaseTime <= 0) {
			return;
		}
		index++;
		if (index == bItem.bindFaceMtlInfo.Count && bItem.loop) {
			index = 0;
		}
		if (index < bItem.bindFaceMtlInfo.Count) {
			eyeAnims.Add(new PlayAnimData(faceMtInfos, elaseTime, eyeKey, index));
		}
	}

	public void _PlayMouthAnimation(string mouthKey, int index) {
		if (TargetSkinnedMesh == null) {
			return;
		}
		_PlayMouthAnimation(targetFaceMtInfos, mouthKey, index);
	}

	/// <summary>
	/// Mirrors _PlayEyeAnimation, using the MOUTH slot and queue.
	/// </summary>
	public void _PlayMouthAnimation(Material[] faceMtInfos, string mouthKey, int index) {
		if (!MouthBindInfoDic.ContainsKey(mouthKey)) {
			return;
		}
		if (faceMtInfos[(int)eFaceMtlType.MOUTH] == null) {
			return;
		}
		StopMouthMtAnimation(faceMtInfos);
		FaceBindInfo bItem = MouthBindInfoDic[mouthKey];
		if (bItem.bindFaceMtlInfo == null || bItem.bindFaceMtlInfo.Count == 0) {
			return;
		}
		float elaseTime = bItem.bindFaceMtlInfo[index].time;
		ChangeMaterialOffset(faceMtInfos, eFaceMtlType.MOUTH, bItem.bindFaceMtlInfo[index].offset);
		if (elaseTime <= 0) {
			return;
		}
		index++;
		if (index == bItem.bindFaceMtlInfo.Count && bItem.loop) {
			index = 0;
		}
		if (index < bItem.bindFaceMtlInfo.Count) {
			mouthAnims.Add(new PlayAnimData(faceMtInfos, elaseTime, mouthKey, index));
		}
	}

	/// <summary>
	/// A null array falls back to targetFaceMtInfos, and an empty slot is skipped. The offset is
	/// written straight onto the material.
	/// </summary>
	public void ChangeMaterialOffset(Material[] faceMtInfos, eFaceMtlType type, Vector2 offset) {
		if (faceMtInfos == null) {
			faceMtInfos = targetFaceMtInfos;
			if (faceMtInfos == null) {
				return;
			}
		}
		if (faceMtInfos[(int)type] == null) {
			return;
		}
		faceMtInfos[(int)type].mainTextureOffset = offset;
	}
	#endregion

	#region 불러오기
	/// <summary>
	/// Clears the key lists and the cached dictionaries, then re-derives the path from charType.
	/// rowColumnMtOffset is zeroed after the MtOffset setter, so whatever that setter computed is
	/// overwritten.
	/// </summary>
	private void InitData() {
		MtOffset = Vector2.zero;
		rowColumnMtOffset = Vector2.zero;
		eyeKeys = new List<KeyFaceBindInfoItem>();
		mouthKeys = new List<KeyFaceBindInfoItem>();
		faceKeys = new List<KeyFaceInfoItem>();
		eyeBindInfo = null;
		mouthBindInfo = null;
		faceInfo = null;
		SetAnimationPath(charType);
	}

	public virtual void ImportXML() {
		ImportXML_FaceAnimationData();
	}

	/// <summary>
	/// Writes the field directly instead of using the CharType setter, so the data is reloaded
	/// exactly once even when the type is unchanged.
	/// </summary>
	public virtual void ImportXML(eCharacterFaceType type) {
		this.charType = type;
		ImportXML_FaceAnimationData();
	}

	/// <summary>
	/// Always clears the data first, so a missing resource, document or root node leaves empty
	/// lists. After the root check, every section, child node and attribute below is read without a
	/// null check.
	/// </summary>
	protected void ImportXML_FaceAnimationData() {
		InitData();

		TextAsset fald = Resources.Load(faceAnimationPath) as TextAsset;
		if (fald == null) {
			return;
		}

		XmlDocument docXML = XMLDocLoader.LoadXML(fald);
		if (docXML == null) {
			return;
		}

		XmlNode xmlNode = docXML.SelectSingleNode("FaceAnimationInfo");
		if (xmlNode == null) {
			return;
		}
		XmlNodeList xnl;
		XmlNode xn = xmlNode.SelectSingleNode("MaterialOffset");
		// Parsing uses the invariant culture so '.' is always the decimal separator whatever the
		// system locale. Assigning through MtOffset also recomputes the grid size.
		this.MtOffset = new Vector2(float.Parse(xn.Attributes.GetNamedItem("OffsetX").Value, CultureInfo.InvariantCulture), float.Parse(xn.Attributes.GetNamedItem("OffsetY").Value, CultureInfo.InvariantCulture));
		xn = xmlNode.SelectSingleNode(eFaceMtlType.EYE.ToString());
		xnl = xn.ChildNodes;
		eyeKeys = new List<KeyFaceBindInfoItem>();
		for(int i = 0; i < xnl.Count; i++) {
			XmlNode n = xnl[i];
			KeyFaceBindInfoItem addItem = new KeyFaceBindInfoItem();
			// Each EYE child needs an ID attribute, a Loop element whose text bool.Parse accepts,
			// and a BindFaceMtInfos element whose children carry OffsetX, OffsetY and Time.
			addItem.key = n.Attributes["ID"].Value;
			addItem.loop = bool.Parse(n.SelectSingleNode("Loop").InnerText);
			XmlNode xn2 = n.SelectSingleNode("BindFaceMtInfos");
			XmlNodeList bindList = xn2.ChildNodes;
			addItem.bindFaceMtlInfo = new List<FaceMtlInfo>();
			for(int j = 0; j < bindList.Count; ++j) {
				XmlNode bindN = bindList[j];
				FaceMtlInfo newMt = new FaceMtlInfo();
				newMt.offset.x = float.Parse(bindN.Attributes.GetNamedItem("OffsetX").Value, CultureInfo.InvariantCulture);
				newMt.offset.y = float.Parse(bindN.Attributes.GetNamedItem("OffsetY").Value, CultureInfo.InvariantCulture);
				newMt.time = float.Parse(bindN.Attributes.GetNamedItem("Time").Value, CultureInfo.InvariantCulture);
				addItem.bindFaceMtlInfo.Add(newMt);
			}
			eyeKeys.Add(addItem);
		}

		// The MOUTH section uses the same layout as the EYE section.
		xn = xmlNode.SelectSingleNode(eFaceMtlType.MOUTH.ToString());
		xnl = xn.ChildNodes;
		mouthKeys = new List<KeyFaceBindInfoItem>();
		for(int i = 0; i < xnl.Count; i++) {
			XmlNode n = xnl[i];
			KeyFaceBindInfoItem addItem = new KeyFaceBindInfoItem();
			addItem.key = n.Attributes["ID"].Value;
			addItem.loop = bool.Parse(n.SelectSingleNode("Loop").InnerText);
			XmlNode xn2 = n.SelectSingleNode("BindFaceMtInfos");
			XmlNodeList bindList = xn2.ChildNodes;
			addItem.bindFaceMtlInfo = new List<FaceMtlInfo>();
			for(int j = 0; j < bindList.Count; ++j) {
				XmlNode bindN = bindList[j];
				FaceMtlInfo newMt = new FaceMtlInfo();
				newMt.offset.x = float.Parse(bindN.Attributes.GetNamedItem("OffsetX").Value, CultureInfo.InvariantCulture);
				newMt.offset.y = float.Parse(bindN.Attributes.GetNamedItem("OffsetY").Value, CultureInfo.InvariantCulture);
				newMt.time = float.Parse(bindN.Attributes.GetNamedItem("Time").Value, CultureInfo.InvariantCulture);
				addItem.bindFaceMtlInfo.Add(newMt);
			}
			mouthKeys.Add(addItem);
		}

		// Each FACE child has an ID attribute and a FaceInfos element whose children carry
		// Eye_Key, Mouth_Key and Time. These keys are not checked against the eye or mouth lists
		// here, and unmatched ones are skipped at play time by the ContainsKey checks.
		xn = xmlNode.SelectSingleNode(eFaceCategory.FACE.ToString());
		xnl = xn.ChildNodes;
		faceKeys = new List<KeyFaceInfoItem>();
		for(int i = 0; i < xnl.Count; i++) {
			XmlNode n = xnl[i];
			KeyFaceInfoItem addItem = new KeyFaceInfoItem();
			addItem.key = n.Attributes.GetNamedItem("ID").Value;
			XmlNode xn2 = n.SelectSingleNode("FaceInfos");
			XmlNodeList bindList = xn2.ChildNodes;
			addItem.faceInfos = new List<FaceInfo>();
			for(int j = 0; j < bindList.Count; ++j) {
				XmlNode bindN = bindList[j];
				FaceInfo newMt = new FaceInfo();
				newMt.eyeKey = bindN.Attributes.GetNamedItem("Eye_Key").Value;
				newMt.mouthKey = bindN.Attributes.GetNamedItem("Mouth_Key").Value;
				newMt.time = float.Parse(bindN.Attributes.GetNamedItem("Time").Value, CultureInfo.InvariantCulture);
				addItem.faceInfos.Add(newMt);
			}
			faceKeys.Add(addItem);
		}
	}
	#endregion
	/// <summary>
	/// Maps the character type to a Resources path. Any type other than MULTIPLE or BOSS leaves the
	/// path empty.
	/// </summary>
	protected void SetAnimationPath(eCharacterFaceType type) {
		faceAnimationPath = string.Empty;
		if (type == eCharacterFaceType.MULTIPLE) {
			faceAnimationPath = "06_Data/FaceAnimationMultiple";
		} else if (type == eCharacterFaceType.BOSS) {
			faceAnimationPath = "06_Data/FaceAnimationBoss";
		}
	}
}
