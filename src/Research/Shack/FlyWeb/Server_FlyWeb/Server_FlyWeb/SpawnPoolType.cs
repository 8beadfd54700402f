public enum SpawnPoolType
{ 
    None = -1,

    ObstaclePool,    //장애물
    FXPool,//Effect_Pool에서 Fx_Ind사용하던 것 바꿈
    RoadPool,
    CoinPool,
    IngameItemPool,
    BossPool,
    CharActionFXPool,

    MaxNum,
}
