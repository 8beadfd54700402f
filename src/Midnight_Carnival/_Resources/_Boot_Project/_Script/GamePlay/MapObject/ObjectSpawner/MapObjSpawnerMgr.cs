using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;



public class MapObjSpawnerMgr
{
    /// <summary>
    /// 로드된 스포너들
    /// </summary>
    MapObjectSpawner m_WorkingSpawner = null;      // 현재 작동중인 스포너(Immortal)
    Queue<MapObjectSpawner>  m_Queue = new Queue<MapObjectSpawner>(); // 스포너 큐
    uint m_LimitSpawnNum = 30;  // 화면에 한번에 나타날 수있는 프랍 객체 개수
    bool m_SpawnLock = false;

    /// <summary>
    /// 프랍 객체들를 관리
    /// </summary>
    // 현재 활성화된 프랍 객체들
    ObjectLinkedList<MapObjectData> m_ObjectActivateList = new ObjectLinkedList<MapObjectData>();

    public MapObjectSpawner workingSpawner { get { return this.m_WorkingSpawner; } }
    public uint limitSpawnNum { get { return this.m_LimitSpawnNum; } set { this.m_LimitSpawnNum = value; } }
    public bool spawnLock 
    { 
        get
        {
            return m_SpawnLock;
        }
        
        set
        {
            m_SpawnLock = value;

            if (null != this.m_WorkingSpawner)
                this.m_WorkingSpawner.enabled = !m_SpawnLock;
        }
    }

    #region 스포너 관련

    /// <summary>
    /// 프랍이 스폰한 계ㅗ수가 설정한 스폰 제한을 넘어섰는지 리턴한다.
    /// </summary>
    public bool IsSpawnLimit()
    {
        return this.m_LimitSpawnNum <= m_ObjectActivateList.enableObjectList.Count;
    }

    public void DespawnAll()
    {
        // destroy can destroy object
        if(0 < m_ObjectActivateList.enableObjectList.Count)
        {
            LinkedListNode<MapObjectData> workNode = m_ObjectActivateList.enableObjectList.First;
            MapObjectData mapObjectData = null;
            while (workNode != null)
            {
                // 뇌삭한다.
                mapObjectData = workNode.Value;

                if (mapObjectData != null)
                {
                    mapObjectData.Despawn();
                }
                workNode = workNode.Next;
            }
        }
        Clear();
    }

    /// <summary>
    /// 프랍 스포너, 활성화된 프랍 객체들을 모두 비운다
    /// </summary>
    public void Clear()
    {
        // 작동중인 스포너가 남아있다면 지운다
        if (this.m_WorkingSpawner)
        {            
            this.m_WorkingSpawner.ClearIndex();
            this.m_WorkingSpawner.enabled = false;
            this.m_WorkingSpawner = null;
        }

        m_Queue.Clear();

        m_ObjectActivateList.Reset();
    }

    public void AddSpawner(MapObjectSpawner spawner)
    {
        spawner.enabled = false;

        m_Queue.Enqueue(spawner);

        if (null == m_WorkingSpawner)
            PlayNextSpawner();
    }

    #endregion

    #region 작동중인 스포너 관련
    // Wave 스포너 다음 스포너로

    /// <summary>
    /// 스포너 리스폰 큐에서 다음 스포너를 작동시킨다
    /// queue에 아에 스포너가 없어 갱신할 필요이 없다고 판단한 경우 false
    /// </summary>
    public bool PlayNextSpawner()
    {
        // 작동중이던 스폰을 종료
        if (this.m_WorkingSpawner)
        {
            this.m_WorkingSpawner.ClearIndex();
            this.m_WorkingSpawner.enabled = false;
            this.m_WorkingSpawner = null;
        }

        if (0 == this.m_Queue.Count)
            return false;

        // 큐에서 작동중인 스포너 제거
        this.m_WorkingSpawner = this.m_Queue.Dequeue();
        // 작동중인 스포너를 다음 프랍 생성을 시작시킨다
        if (this.m_WorkingSpawner)
        {
            this.m_WorkingSpawner.enabled = true;
            this.m_WorkingSpawner.CheckHealingItem();
        }
        else
            return PlayNextSpawner();

        return true;
    }
    
    /// <summary>
    /// 첫번째 프랍 생성 시간과 프랍 생성간의 경과 시간을 관리하지 않는 프랍 객체를 생성한다
    /// </summary>
    public void StartSpawn(float skipDist, bool spawnFar)
    {
        if (null == this.m_WorkingSpawner)
            return;

        this.m_WorkingSpawner.TrySpawnOnStart(skipDist, spawnFar);
    }

    #endregion

    /// <summary>
    /// 현재 활성화된 프랍 객체를 스포너가 관리하도록 리스트에 추가
    /// </summary>
    public void RegistSpawnObject(MapObjectData spawnObject)
    {
        m_ObjectActivateList.Add(spawnObject);
    }

    /// <summary>
    /// 프랍 객체 리스트를 순회하면서 로직을 돌린다.
    /// 프랍의 Update에서 false를 돌려주면, 시야에서 사라진것으로 판단하여 해당 프랍을 관리 리스트에서 제외시킨다.
    /// </summary>
    public void Update(float deltaTime)
    {
        // 관리중인 객체가 없으면 걍 주까
        if (0 == m_ObjectActivateList.enableObjectList.Count)
            return;

        LinkedListNode<MapObjectData> workNode = m_ObjectActivateList.enableObjectList.First;
        MapObjectData mapObjectData = null;

        // Sight Out인 객체 들을 다 해제해버린다
        // NOTE :( check Sight Out은 객체의 위치가 변경되는 다른 로직보다 먼저 실행해야 한다.)
        for (bool b = true; b == true; b = this.mapObjectSightOutCheck())
        { }
    

        workNode = m_ObjectActivateList.enableObjectList.First;
        while (workNode != null)
        {
            // 오브젝트 로직을 업데이트한다.
            mapObjectData = workNode.Value;
            workNode = workNode.Next;
            mapObjectData.Update(deltaTime);

        }
    }

    /// <summary>
    /// 리스트의 첫 객체가 시야 밖으로 나갔으면 리스트에서 제외하고 true를 반환한다.
    /// </summary>
    public bool mapObjectSightOutCheck()
    {   
        LinkedListNode<MapObjectData> workNode = m_ObjectActivateList.enableObjectList.First;
        MapObjectData mapObjectData = null;
        if (workNode != null)
        {
            mapObjectData = workNode.Value;
            if (mapObjectData != null && mapObjectData.CheckSighOutOfCamera() == true)
            {
                m_ObjectActivateList.Remove(workNode);
                return true;
            }
        }
        return false;
    }
    
    public void despawnAroundObject(string effectName, float despawnDistance = 900f)
    {
        LinkedListNode<MapObjectData> workNode = m_ObjectActivateList.enableObjectList.First;
        LinkedListNode<MapObjectData> tempNode;
        MapObjectData mapObjectData = null;

        float distance;
        int forCount= 0;
        while (workNode != null && forCount < 1000)
        {
            // 뇌삭하는 객체인지 확인한다.
            mapObjectData = workNode.Value;
            if (mapObjectData == null)
            {
                ++forCount;
                workNode = workNode.Next;
                continue;
            }

            distance = mapObjectData.GetDistFromPlayerToTarget();
            if(distance <= despawnDistance)
            { 
                if (mapObjectData.isCanDestroy() == true)
                {
                    tempNode = workNode;
                    workNode = workNode.Next;

                    mapObjectData.Despawn();
                    if (effectName != null)
                    {
                        Transform effect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, effectName, mapObjectData.worldPosition, mapObjectData.worldRotation);
                        if (effect) ObjectPoolManager.PlayParticle(effect, 5f);
                    }
                    // 타겟 객체를 리스트에서 지운걸 뇌삭한다.
                    this.m_ObjectActivateList.Remove(tempNode);
                }
                else
                {
                    tempNode = workNode.Next;
                    workNode = tempNode;
                }
            }
            else
            {
                tempNode = workNode.Next;
                workNode = tempNode;
            }
            ++forCount;
        }
    }
}
