/*
 * Gacha result payloads: ResRunCharacterGacha returns one character, currency, ticket gt and
 * action events, while ResRunMaterialGacha returns materials, currency and gt.
 */
using System.Collections.Generic;

public class ResRunCharacterGacha : ResBase
{
    public LRCharacter character;
    public LRCurrency currency;
    public LRTicket gt;
    public List<LRActionEvent> events;    
}

public class ResRunMaterialGacha : ResBase
{
    public List<LRMaterial> materials;
    public LRCurrency currency;
    public LRTicket gt;
}
