/*
 * Abstract base for map objects loaded at runtime from the tree file. The static Deserialize opens
 * a "MapObject" node and creates the concrete subclass from its "type" attribute. It then sets the
 * NoCrash flag and parent, runs the virtual Deserialize and finally Initialize. Local position and
 * rotation come from the file, and world values are derived from a parent transform by
 * SetWorldTransform. Distance helpers return squared XZ distances. GetDistFromCamera also latches
 * passCamera once the object is level with or behind the camera, and Despawn resets that latch.
 */
using System;
using UnityEngine;

public abstract class MapObjectData
{
    //////////////////////////////////////////////////////////////////////
    public const float REMOVE_PREFAB_DIST_FROM_CAM = 25f;
    /// <summary>
    /// These limits are compared against squared XZ distances. So 25 is a radius of 5 units
    /// (REMOVE_PREFAB_DIST_SQRT), and the magnet value 225 is a radius of 15.
    /// </summary>
    public const float REMOVE_PREFAB_DIST_FROM_CAM_WITH_MAGNET = 225f;
    public const float REMOVE_PREFAB_DIST_SQRT = 5f;
    //////////////////////////////////////////////////////////////////////
    public Type type { get; set; }
    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; }
    public bool isDynamicObject { get; set; }

    protected bool isActive { get; set; }

    //////////////////////////////////////////////////////////////////////
    public Vector3 worldPosition { get; private set; }

    public Quaternion worldRotation { get; private set; }

    public RoadObjects parentRoadObjects { get; set; }

    protected bool passCamera { get; set; }

    protected bool despawnFromCam { get; set; }
    //no crash
    public bool NoCrashFlag { get; set;}


    public abstract bool CheckSighOutOfCamera();
    
    public virtual void Initialize()
    {
    }
    public virtual void SetWorldTransform(Quaternion rot, Vector3 pos)
    {
        // Parent rotation is applied before the offset: a 90° Y rotation, local (1,0,0) and pos
        // (10,0,0) give world (10,0,-1).
        worldRotation = rot * localRotation;
        worldPosition = rot * localPosition;
        worldPosition += pos;
    }

	/// <summary>
	/// Same position math as SetWorldTransform, but nothing is stored.
	/// </summary>
	public Vector3 GetWorldPosition(Quaternion rot, Vector3 pos)
	{
		Vector3 worldPos = rot * localPosition;
		worldPos += pos;

		return worldPos;
	}

    public virtual void SetWorldRotation(Quaternion rot)
    {
        worldRotation = rot;
    }

    public virtual void SetWorldPosition(Vector3 pos)
    {
        worldPosition = pos;
    }

    ////////////////////////////////////////////////////////////////////////////////////////////
    //virtual function list
    public virtual void Active(bool bActive)
    {
        isActive = bActive;
    }

    public virtual void Spawn()
    {
        Active(true);
    }

    public virtual void Despawn()
    {
        Active(false);
        passCamera = false;
        despawnFromCam = false;
    }

    public virtual void OnActiveByHandler()
    {
    }

    public virtual void OnDeactiveByHandler()
    {
    }
    
    public virtual bool Update(float deltaTime)
    {
        return true;
    }

		public float GetDistFromCamera()
		{
			Transform ct = GameObjectSingleton<CameraSelector>.Instance.cameraFrame.transform;
			Vector3 cp = ct.position;

			// 카메라는 xz 평면으로만 계산한다.
			var xz = new Vector2(worldPosition.x - cp.x, worldPosition.z - cp.z);

			// Latch: a dot product of zero or less means the offset does not point along the
			// camera's flattened forward direction. With forward (0,1) and offset (0,-3) the dot
			// is -3, so the object counts as passed until Despawn.
			if (passCamera == false)
			{
				var front = new Vector2(ct.forward.x, ct.forward.z);
				float sca = Vector2.Dot(xz, front);
				if (sca <= 0f)
					passCamera = true;
			}

			// Returns the squared distance with no square root, so callers must compare it against
			// squared limits.
			float s = (xz.x * xz.x) + (xz.y * xz.y);
			return s;
		}

    public virtual float GetDistFromPlayer()
    {
        Transform pt = PlayerController.BaseTransform;
        Vector3 pp = pt.position;

        var xz = new Vector2(worldPosition.x - pp.x, worldPosition.z - pp.z);

        float s = (xz.x * xz.x) + (xz.y * xz.y);
        return s;
    }
    
    //no crash
    public virtual float GetDistFromPlayerToTarget()
    {
        // Same squared XZ distance as GetDistFromPlayer but overridable on its own; groups return
        // their nearest child's value.
        Transform pt = PlayerController.BaseTransform;
        Vector3 pp = pt.position;

        var xz = new Vector2(worldPosition.x - pp.x, worldPosition.z - pp.z);

        float s = (xz.x * xz.x) + (xz.y * xz.y);
        return s;
    }

    public virtual bool isCanDestroy()
    {
        // Objects flagged NoCrash are never destroyable.
        if (NoCrashFlag == true)
        {
            return false;
        }
        return true;
    }

	///////////////////////////////////////////////////////////////////////////////////////////
    //1. static function
	public static MapObjectData Deserialize(SimpleTreeFileReader reader, RoadObjects roadObjects)
    {
        reader.OpenNode("MapObject");
        // The type attribute is a short cast to MapObjectTypeID. An unknown id makes
        // CreateMapObjectData log an error and return null.
        var of = MapObjectGenerator.CreateMapObjectData((MapObjectTypeID)reader.GetSIntAttr("type"));
        of.NoCrashFlag = reader.GetBoolAttr("NoCrash");
        // Parent is set before Deserialize and Initialize, so both already see it.
        of.parentRoadObjects = roadObjects;
        of.Deserialize(reader);
        of.Initialize();

        // Closing the node returns the reader to the parent level, which the child loops in group
        // and mover data rely on between siblings.
        reader.CloseNode();
        return of;
    }
	///////////////////////////////////////////////////////////////////////////////////////////
	//2. 가상 함수
    protected virtual void Deserialize(SimpleTreeFileReader reader)
    {
        // Keys match MapObjectFile.Serialize, which writes the editor transform's local position
        // and rotation.
        localPosition = reader.GetVector3("Position");
        localRotation = reader.GetQuaternion("Rotation");
    }
}
