/*
 * Boost item kinds with fixed values; the default zero matches no member.
 */
using UnityEngine;

public enum ItemType
{
    BoostExpPlus = 130001,
    BoostNpcAttackPlus = 130007,
    BoostCoinPlus = 130008,
    BoostComboPlus = 130010,
    BoostThrillPlus = 130011
}
