/*
 * Set-only Title property writes its value straight into titleText.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUGachaListHeader : UEListComponent
{
    [SerializeField] private Text titleText;

    public string Title { set { this.titleText.text = value; } }
}
