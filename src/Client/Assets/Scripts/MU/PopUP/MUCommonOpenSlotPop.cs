/*
 * Asks the player to confirm unlocking the second or third relay runner slot for rubies. ShowPop
 * instantiates the popup and passes the position to Show, which stores it and prints the matching
 * price. OnClickOkay then either offers the ruby shop when the balance is short, or asks the
 * server to open the slot, clears that runner and raises UpdateUnlockSlotState.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonOpenSlotPop : UEPopup
{
    #region Attribute
    [SerializeField]
    private Text priceText;

    private LRRunPosition position;
    #endregion

    #region Methods
    public static void ShowPop( LRRunPosition position )
    {
        MUCommonOpenSlotPop popup = LRUIManager.GetInstantiateComponent<MUCommonOpenSlotPop>( UIComponents.MENU_CM_OPEN_SLOT_POP );
        popup.Show( position );
    }
    #endregion

    #region Interface Methods
    public void OnClickOkay( )
    {
        // RELAY_1 maps to slot index 1 and SecondRunner, and RELAY_2 to index 2 and ThirdRunner;
        // any other position only closes the popup.
        if ( position == LRRunPosition.RELAY_1 )
        {
            if ( GameInfoManager.GetAccount( ).ruby < GameInfoManager.SecondSlotPrice )
            {
                MUCommonPopup.ShowPop( LRLocalize.GetText( LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY ), ( ) =>
                {
                    MUCommonShopPop.ShowShop( MUShopTabType.RUBY, 40.0f );
                }, ( ) =>
                {
                } );
            }
            else
            {
                LRServerAPI.OpenItemSlot( 1, Resp =>
                    {
                        // Runs only when the server response arrives; listeners receive the
                        // position that was just opened.
                        GameInfoManager.SecondRunner = 0;
                        UIEventManager.InvokeEvent( UIEventManager.EVENTTYPE.UpdateUnlockSlotState, new EventParam( position ) );
                    } );
            }
        }
        else if ( position == LRRunPosition.RELAY_2 )
        {
            if ( GameInfoManager.GetAccount( ).ruby < GameInfoManager.ThirdSlotPrice )
            {
                MUCommonPopup.ShowPop( LRLocalize.GetText( LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY ), ( ) =>
                {
                    MUCommonShopPop.ShowShop( MUShopTabType.RUBY, 40.0f );
                }, ( ) =>
                {
                } );
            }
            else
            {
                LRServerAPI.OpenItemSlot( 2, Resp =>
                    {
                        GameInfoManager.ThirdRunner = 0;
                        UIEventManager.InvokeEvent( UIEventManager.EVENTTYPE.UpdateUnlockSlotState, new EventParam( position ) );
                    } );
            }
        }

        // The popup hides right away, without waiting for the server reply or for the player's
        // choice in the shortage popup.
        Hide( DEFAULT_TWEEN_DURATION, true );
    }

    public void OnClickCancel( )
    {
        Hide( DEFAULT_TWEEN_DURATION, true );
    }
    #endregion

    #region Methods
    public void Show( LRRunPosition position )
    {
        Show( DEFAULT_TWEEN_DURATION, true );

        // position is stored after Show starts the tween but before SetData reads it.
        this.position = position;

        SetData( );
    }

    private void SetData( )
    {
        // Any position other than RELAY_1 shows the third-slot price.
        priceText.text = ( position == LRRunPosition.RELAY_1 ? GameInfoManager.SecondSlotPrice : GameInfoManager.ThirdSlotPrice ).ToString( );
    }
    #endregion
}
