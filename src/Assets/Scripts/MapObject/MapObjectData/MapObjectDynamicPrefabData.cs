/*
 * Runtime dynamic obstacle. After the base spawn creates the instance, it finds a DynamicObstacle
 * component and passes it the "AniType" value. It starts the animation itself only for objects not
 * flagged dynamic. Despawn drops the component reference.
 */
using UnityEngine;

public class MapObjectDynamicPrefabData : MapObjectObstaclePrefabData
{
    [SerializeField]
    public DynamicObsAnimType aniType { get; set; }

    private DynamicObstacle dynamicObstacle { get; set; }

    public MapObjectDynamicPrefabData() : base()
    {
    }

    public override void Spawn()
    {
        base.Spawn();

        if (null != instance)
        {
            dynamicObstacle = instance.GetComponent<DynamicObstacle>();
            // Instances without a DynamicObstacle component stay plain obstacles with no animation
            // type applied.
            if (null == dynamicObstacle)
            {
                return;
            }
            dynamicObstacle.animType = aniType;

            if (false == isDynamicObject)
            {
                dynamicObstacle.EnableObsAnimation();
            }
        }
    }

    public override void Despawn()
    {
        base.Despawn();

        dynamicObstacle = null;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);

        aniType = (DynamicObsAnimType)reader.GetByte("AniType");
    }
}
