/*
 * Drives one screen of a touch or mouse menu drawn with Unity's immediate-mode GUI, and serves as
 * the base that concrete menus build on. Awake finds the shared menu_control_script, and
 * InitResources copies its textures and turns logical sizes into screen rects through sdp. Each
 * frame Update calls updateMenu, which polls input and sends each new press to doTouchSelect; that
 * handler routes taps to moveSelected, MenuExecute, the control-bar icons or the confirm dialog.
 * Actions run after a delay: delayTime counts down, then goToLevel is handed to control_top. OnGUI
 * draws the menu inside a scaled group, then the coin-message or confirm overlay on top. Purchases
 * branch on menu_control_script._SOCIAL_, pass state through PlayerPrefs keys and
 * buy_coin_paymentid, and end in BuyCoinFinished, BuyItemFinished or BuyHeliPassFinished, often
 * reached through the storePaymentFinished callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class menu_base_script : MonoBehaviour
{
	/// <summary>
	/// Set in Awake from the "controller" object; all sounds, menu switches, shared textures and
	/// the 3D preview slot go through it, so no other method works before Awake has run.
	/// </summary>
	private menu_control_script control_top;

	/// <summary>
	/// Scale applied to item textures when InitResources lays the items out itself (menuPositionSet
	/// false) and menuOverrideScale is not positive.
	/// </summary>
	public static float MENU_SCALE_R = 0.75f;

	/// <summary>
	/// Logical width the layout is designed for; InitResources sets sdp = targetWidth / screen
	/// width, so on a 960-pixel-wide screen sdp is 0.5 and fixSize doubles every logical size.
	/// </summary>
	private float targetWidth = 480f;

	private float targetHt = 300f;

	/// <summary>
	/// Divisor fixSize uses to turn logical units into pixels; starts at 1, is set in InitResources
	/// and may be enlarged there by fixSDP.
	/// </summary>
	private float sdp = 1f;

	private int currentH;

	private int currentW;

	/// <summary>
	/// Screen height and width, first in pixels and then, after InitResources multiplies them by
	/// sdp, in logical units.
	/// </summary>
	private float ht;

	private float wt;

	/// <summary>
	/// Layer given to the whole 3D preview hierarchy in display3dObject.
	/// </summary>
	private int ITEMS_LAYER = 10;

	/// <summary>
	/// Edge latch so a held touch or mouse press reaches doTouchSelect once; cleared when no input
	/// is down.
	/// </summary>
	private bool touchSet;

	/// <summary>
	/// True while an action waits on delayTime; it speeds the selection blink five times and makes
	/// doTouchSelect ignore all taps.
	/// </summary>
	public bool curTouchSpeedBlink;

	/// <summary>
	/// Seconds until updateMenu hands goToLevel to control_top; zero or below means no switch is
	/// pending.
	/// </summary>
	public float delayTime = -1f;

	public int goToLevel = -1;

	public float guiAlpha = 0.8f;

	/// <summary>
	/// Logical y of the menu background; InitResources places the control bar from it and copies it
	/// into bg_image_rect.y.
	/// </summary>
	public float endY;

	/// <summary>
	/// Slide-in amount that updateMenu lowers by 20 per frame; while positive, taps are ignored and
	/// onMenuGUI ramps alpha using startMoveUp, which InitResources sets to the starting value.
	/// </summary>
	public float moveUp;

	public float startMoveUp;

	/// <summary>
	/// Item indexes executed (startopenmenu) or quietly selected (startopenselect) on the frame
	/// moveUp reaches zero; -1 means none. They run only if moveUp was above zero to begin with.
	/// </summary>
	public int startopenmenu = -1;

	public int startopenselect = -1;

	/// <summary>
	/// Index of the highlighted item, or -1; tapping the already highlighted item executes it.
	/// </summary>
	private int curTouchSelect = -1;

	private Texture fadeOutTexture;

	private Texture loadingTexture;

	private Rect fadeOutRect;

	private Rect loadingRect;

	private Rect infoRect;

	private Texture infoTex;

	private Texture lockedTex;

	private Rect lockedRect;

	private Texture currentTex;

	private Rect currentRect;

	private Texture brokenTex;

	private Rect brokenRect;

	private Texture charStatTex;

	private Rect charStatRect;

	/// <summary>
	/// Selection-box alpha and its per-frame step; updateMenu bounces curAlpha between 0 and 1 by
	/// flipping the sign of curAlphaAdd.
	/// </summary>
	private float curAlpha = 1f;

	private float curAlphaAdd = -0.1f;

	private Texture touchContinue;

	private Rect touchContinueRect;

	/// <summary>
	/// When zero or more, the control bar is replaced by the touch-continue image and any tap
	/// schedules a switch to this menu index.
	/// </summary>
	public int isTouchContinue;

	private Texture jumpShop_image;

	private Rect jumpShop_rect;

	private Texture jumpCoin_image;

	private Rect obj3dRect;

	private bool obj3dshow;

	public int obj3dsize = 100;

	private bool showCoinMessage;

	public Texture bg_image;

	public Texture title_image;

	public Rect bg_image_rect;

	public Rect title_image_rect;

	/// <summary>
	/// Menu entries, possibly with null slots, which the drawing, hit-test and layout loops skip;
	/// entry 0 also supplies the message texture in BuyCoinFinished.
	/// </summary>
	public DRAVATROMenuItem[] menu_items;

	/// <summary>
	/// Extra labels or textures; selIX -1 shows a decal at all times, otherwise only while that
	/// item is selected, and a non-null call names a method sent by SendMessage when the decal is
	/// tapped.
	/// </summary>
	public DRAVATRODecalItem[] decal_items;

	public Texture ctl_bar;

	public Rect ctl_bar_rect;

	/// <summary>
	/// Icon slots by index: 0 goes back, 1 executes the selection, 2 opens the purchase confirm and
	/// 3 opens WHICH_MENU_OFDASHBOARD; hideOkButton, isBuy and showSSNIcon hide slots with the same
	/// rules in drawing and hit testing.
	/// </summary>
	public Texture[] ctl_bar_icon;

	public Rect[] ctl_bar_icon_rect;

	public float infoWidth = 120f;

	public float infoHeight = 60f;

	public float infoLeftPad;

	public float infoBottomPad;

	public float selRectW = 150f;

	public float selRectH = 45f;

	public bool hideOkButton;

	public bool isBuy;

	public bool isBuyCoin;

	/// <summary>
	/// Marks the open confirm dialog as a purchase question, so OK calls executePurchase instead of
	/// sending ConfirmClosed.
	/// </summary>
	private bool isConfirmPurchase;

	public bool isInit;

	public string title = "Are you sure?";

	private Rect title_rect;

	/// <summary>
	/// Texture drawn in the coin-message and confirm overlays; set from an item's confirmString,
	/// askbuy or buydone.
	/// </summary>
	public Texture message;

	private Rect message_rect;

	private Texture cfm_bg_image;

	private Texture ok_image;

	private Rect cfm_bg_image_rect;

	private Rect ok_image_rect;

	private Rect text_sel_rect;

	private Texture no_image;

	private Rect no_image_rect;

	private Texture waitMessageTex;

	private bool showConfirm;

	/// <summary>
	/// Frames left before the confirm opens; MenuExecute sets it to 20, and taps are blocked until
	/// Update brings it to zero.
	/// </summary>
	private int showConfirmDelay;

	private int showPurchaseDelay;

	/// <summary>
	/// Frame counter; touchContinue blinks by drawing only when frmct % 4 is 2 or 3.
	/// </summary>
	private int frmct;

	private GUIStyle _style;

	/// <summary>
	/// Set to 1 by a null-beep item; onMenuGUI tints the selected item red and fades it back to
	/// white over one second.
	/// </summary>
	private float redSelFadeTime;

	/// <summary>
	/// When non-null, Update advances the credits scroll and OnGUI draws it through onScrollText.
	/// </summary>
	private string[] ScrollingText;

	private float scrollTime;

	public bool menuPositionSet;

	public int menuPositionTop;

	public int menuSpacing;

	public float menuOverrideScale;

	public bool showCharStatButton;

	public bool showSSNIcon;

	private Texture[] priceNTex;

	private Rect[] priceNRect;

	private Texture priceSK;

	private Texture priceCoin;

	private Texture priceGreeCoin;

	private Texture priceDollar;

	private Texture priceDP;

	private Texture askbuy;

	private Texture buydone;

	/// <summary>
	/// Carry a coin purchase from the Buy* call to storePaymentFinished; a payment id below 90000
	/// is treated there as an item purchase.
	/// </summary>
	private int buy_coin_amt = 0;

	private string buy_coin_paymentid = "-1";

	/// <summary>
	/// Coins credited per pack; BuySkCoins indexes it with the menu item index, so pack items must
	/// sit at indexes 0 to 4 in order.
	/// </summary>
	private int[] coinpack = new int[] { 100, 400, 700, 1400, 3000 };

	/// <summary>
	/// Count of Rect slots reused in a ring for credit lines; lines sit 15 logical units apart, so
	/// the visible window is 300 units tall.
	/// </summary>
	private int numScrollLine = 20;

	private int scrollOffset;

	private GUIStyle credstyle;

	private Rect[] scrollTextRect;

	private float offsetMove;

	/// <summary>
	/// Credits scroll speed in logical units per second.
	/// </summary>
	private int offsetScrollSpeed = 80;

	private bool isTrial;

	/// <summary>
	/// Group rect, pivot and scale used in OnGUI; doTouchSelect undoes the same transform while ads
	/// are showing.
	/// </summary>
	private Rect parentGroup;

	private Vector2 parentPivot;

	private Vector2 parentScale;

	/// <summary>
	/// Load-tip index, chosen once on the first fade-out frame; Random.Range with int bounds gives
	/// 0 or 1.
	/// </summary>
	private int random_tip = -1;

	/// <summary>
	/// Divides all four values by sdp; with sdp 0.5, (10, 20, 100, 30) becomes (20, 40, 200, 60).
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h)
	{
		return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
	}

	/// <summary>
	/// Checks in priority order: doFunction first, then confirmString, then the gotomenu codes. An
	/// item with a doFunction never shows a confirm or navigates from here.
	/// </summary>
	public virtual void MenuExecute(int i)
	{
		if (menu_items[i].doFunction != null)
		{
			string doFunction = menu_items[i].doFunction;
			if (doFunction == "purchase_coin")
			{
				BuySkCoins(menu_items[i].price, i);
			}
			else if (doFunction == "purchase_pass")
			{
				BuyHeliPass(menu_items[i].price);
			}
			else if (doFunction == "purchase_item")
			{
				BuyCostItem(menu_items[i].SetPrefString);
			}
		}
		else if (menu_items[i].confirmString != null)
		{
			// The confirm opens 20 frames later, when Update counts showConfirmDelay down to zero.
			message = menu_items[i].confirmString;
			showConfirmDelay = 20;
			control_top.PlaySound(2);
		}
		else
		{
			// Disabled items return with no sound at all.
			if (menu_items[i].gotomenu == menu_control_script.WHICH_MENU_DISABLED)
			{
				return;
			}
			if (menu_items[i].gotomenu == menu_control_script.WHICH_MENU_NULLBEEP)
			{
				control_top.PlaySound(5);
				redSelFadeTime = 1f;
			}
			else if (menu_items[i].gotomenu == menu_control_script.WHICH_MENU_FULLVERSION)
			{
				Application.OpenURL(GameDefine._APPURL_);
			}
			else if (menu_items[i].gotomenu == menu_control_script.WHICH_MENU_TOGGLE)
			{
				// An item with cycleN above zero is a multi-state cycle whose index is stored as
				// an int pref; with cycleN 3 and cycle 2, the next tap gives 3 % 3 = 0.
				menu_items[i].toggleState = !menu_items[i].toggleState;
				control_top.PlaySound(0);
				if (menu_items[i].cycleN > 0)
				{
					menu_items[i].cycle++;
					menu_items[i].cycle %= menu_items[i].cycleN;
					if (menu_items[i].SetPrefKey != null)
					{
						if (menu_items[i].SetPrefType == menu_control_script.PREF_TYPE_INT)
						{
							PlayerPrefs.SetInt(menu_items[i].SetPrefKey, menu_items[i].cycle);
						}
					}
				}
				else if (menu_items[i].toggleState)
				{
					if (menu_items[i].SetPrefKey != null)
					{
						if (menu_items[i].SetPrefType == menu_control_script.PREF_TYPE_STRING)
						{
							PlayerPrefs.SetString(menu_items[i].SetPrefKey, menu_items[i].SetPrefString);
						}
						else if (menu_items[i].SetPrefType == menu_control_script.PREF_TYPE_INT)
						{
							PlayerPrefs.SetInt(menu_items[i].SetPrefKey, menu_items[i].SetPrefInt);
						}
					}
				}
				else
				{
					if (menu_items[i].SetPrefKeyOff != null)
					{
						if (menu_items[i].SetPrefTypeOff == menu_control_script.PREF_TYPE_STRING)
						{
							PlayerPrefs.SetString(menu_items[i].SetPrefKeyOff, menu_items[i].SetPrefStringOff);
						}
						else if (menu_items[i].SetPrefTypeOff == menu_control_script.PREF_TYPE_INT)
						{
							PlayerPrefs.SetInt(menu_items[i].SetPrefKeyOff, menu_items[i].SetPrefIntOff);
						}
					}
				}
			}
			else if (menu_items[i].gotomenu == menu_control_script.WHICH_MENU_INFO)
			{
				// Info items update the info panel and 3D preview without leaving the menu.
				infoTex = menu_items[i].infoString;
				display3dObject(i);
			}
			else
			{
				// Any other gotomenu is a navigation target: the pref is written now, and the
				// switch happens one second later in updateMenu while the selection blinks fast.
				if (menu_items[i].SetPrefKey != null)
				{
					if (menu_items[i].SetPrefType == menu_control_script.PREF_TYPE_STRING)
					{
						PlayerPrefs.SetString(menu_items[i].SetPrefKey, menu_items[i].SetPrefString);
					}
					else if (menu_items[i].SetPrefType == menu_control_script.PREF_TYPE_INT)
					{
						PlayerPrefs.SetInt(menu_items[i].SetPrefKey, menu_items[i].SetPrefInt);
					}
				}
				control_top.PlaySound(1);
				curTouchSpeedBlink = true;
				delayTime = 1f;
				goToLevel = menu_items[i].gotomenu;
			}
		}
	}

	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine; it wipes every pref, waits one frame,
	/// marks IS_MEMCLEAR, reinitialises the game through control_top and then switches to
	/// WHICH_MENU_OPTCLEAR.
	/// </summary>
	public virtual IEnumerator ClearSettings()
	{
		PlayerPrefs.DeleteAll();
		yield return null;
		PlayerPrefs.SetInt("IS_MEMCLEAR", 1);
		control_top.InitializeGame();
		goToMenu(menu_control_script.WHICH_MENU_OPTCLEAR);
	}

	public virtual void SetBackMenu(int i)
	{
		control_top.SetBackMenu(i);
	}

	public virtual void GoBackMenu()
	{
		control_top.GoBackMenu();
	}

	/// <summary>
	/// Returns Screen.height; on iPhone, InitResources assigns ht from this and wt from getIPH.
	/// </summary>
	public virtual int getIPW()
	{
		return Screen.height;
	}

	public virtual int getIPH()
	{
		return Screen.width;
	}

	public virtual menu_control_script getTop()
	{
		return control_top;
	}

	/// <summary>
	/// Destroys any existing preview first, so at most one preview object exists. Items marked
	/// tapExecute run on the first tap instead of becoming selected.
	/// </summary>
	public virtual void moveSelected(int i, bool quiet)
	{
		if (control_top.obj3dcurrent != null)
		{
			Destroy(control_top.obj3dcurrent);
			control_top.obj3dcurrent = null;
			control_top.obj3dgameobject.SetActiveRecursively(false);
			obj3dshow = false;
		}
		if (menu_items[i].tapExecute)
		{
			MenuExecute(i);
			return;
		}
		curTouchSpeedBlink = false;
		curTouchSelect = i;
		if (!quiet)
		{
			control_top.PlaySound(0);
		}
		infoTex = menu_items[i].infoString;
		display3dObject(i);
	}

	/// <summary>
	/// Places the clone relative to the preview camera: forward by obj3dback, down by obj3ddown,
	/// right by obj3dleft. Only the yaw is set; other angles keep the prefab's values.
	/// </summary>
	public virtual void display3dObject(int i)
	{
		if (!(menu_items[i].obj3d != null))
		{
			return;
		}
		control_top.obj3dgameobject.SetActiveRecursively(true);
		control_top.obj3dcurrent = (GameObject)Instantiate(menu_items[i].obj3d);
		Camera camera = (Camera)control_top.obj3dgameobject.GetComponent(typeof(Camera));
		control_top.obj3dcurrent.transform.position = camera.transform.position + camera.transform.forward * menu_items[i].obj3dback - camera.transform.up * menu_items[i].obj3ddown + camera.transform.right * menu_items[i].obj3dleft;
		float num = menu_items[i].obj3droty;
		Vector3 localEulerAngles = control_top.obj3dcurrent.transform.localEulerAngles;
		localEulerAngles.y = num;
		control_top.obj3dcurrent.transform.localEulerAngles = localEulerAngles;
		SetLayerRecursively(control_top.obj3dcurrent, ITEMS_LAYER);
		obj3dshow = true;
		// Subclasses that set obj3dselchange receive the item index through an
		// Object3dSelectChange message.
		if (menu_items[i].obj3dselchange)
		{
			SendMessage("Object3dSelectChange", i);
		}
	}

	/// <summary>
	/// Takes a point in GUI coordinates (y grows downward). Returns at once during slide-in, a
	/// message, a pending confirm or purchase delay, a fade, or a pending switch.
	/// </summary>
	public virtual void doTouchSelect(Vector2 touch)
	{
		if (moveUp > 0 || showCoinMessage || showConfirmDelay > 0 || showPurchaseDelay > 0 || control_top.isFadingOut || curTouchSpeedBlink)
		{
			return;
		}
		// While the confirm is open, only the OK and No rects respond. For a purchase, No closes
		// silently and OK leaves the dialog up while executePurchase schedules the switch.
		if (showConfirm)
		{
			if (no_image_rect.Contains(touch))
			{
				if (isConfirmPurchase)
				{
					message = null;
					showConfirm = false;
				}
				else
				{
					SendMessage("ConfirmClosed", 0);
					showConfirm = false;
					control_top.PlaySound(4);
				}
			}
			else if (ok_image_rect.Contains(touch))
			{
				if (isConfirmPurchase)
				{
					executePurchase();
				}
				else
				{
					SendMessage("ConfirmClosed", 1);
					showConfirm = false;
					control_top.PlaySound(1);
				}
			}
		}
		else
		{
			// Inverts the group offset and the scale around the pivot used in OnGUI, so the touch
			// matches unscaled item rects; with pivot (240, 0) and scale 0.8, x 400 becomes (400 -
			// 240) / 0.8 + 240 = 440.
			if (control_top.adsShowing)
			{
				touch.y -= parentGroup.y;
				touch.x -= parentPivot.x;
				touch.y -= parentPivot.y;
				touch.x /= parentScale.x;
				touch.y /= parentScale.y;
				touch.x += parentPivot.x;
				touch.y += parentPivot.y;
			}
			checked
			{
				int num;
				if (menu_items != null)
				{
					int num2 = 0;
					num = menu_items.Length;
					while (num2 < num)
					{
						if (RuntimeServices.EqualityOperator(menu_items[num2], null))
						{
							num2++;
							continue;
						}
						if (menu_items[num2].gotomenu == menu_control_script.WHICH_MENU_DISABLED)
						{
							num2++;
							continue;
						}
						// Every item under the touch is handled, not just the first: an unselected
						// item is selected and the selected one executes.
						if (menu_items[num2].onTexRect.Contains(touch))
						{
							if (curTouchSelect == num2)
							{
								MenuExecute(num2);
							}
							else
							{
								moveSelected(num2, false);
							}
						}
						num2++;
					}
				}
				if (decal_items != null)
				{
					int num3 = 0;
					num = decal_items.Length;
					while (num3 < num)
					{
						if (RuntimeServices.EqualityOperator(decal_items[num3], null))
						{
							num3++;
						}
						else
						{
							if (decal_items[num3].call != null && decal_items[num3].rec.Contains(touch))
							{
								SendMessage(decal_items[num3].call, 0);
							}
							num3++;
						}
					}
				}
				// Shop jump records the return point and BUY_TYPE, then switches at once; the rest
				// of this handler still runs afterwards.
				if (curTouchSelect >= 0 && moveUp == 0 && !control_top.isFadingOut && menu_items[curTouchSelect].infoJumpShop >= 0 && !isTrial && jumpShop_rect.Contains(touch))
				{
					control_top.shop_jump_point = menu_items[curTouchSelect].infoJumpShop;
					control_top.shop_jump_return_point = control_top.now_menu;
					PlayerPrefs.SetInt("BUY_TYPE", menu_items[curTouchSelect].infoJumpShopBuyType);
					goToMenu(menu_items[curTouchSelect].infoJumpShop);
				}
				// In touch-continue mode any tap anywhere schedules the switch and the control bar
				// is not tested.
				if (isTouchContinue >= 0)
				{
					delayTime = 1f;
					curTouchSpeedBlink = true;
					goToLevel = isTouchContinue;
				}
				else
				{
					int num4 = 0;
					num = ctl_bar_icon.Length;
					while (num4 < num)
					{
						// These skip rules mirror onMenuGUI, so a hidden icon cannot be tapped;
						// slot 1 with nothing selected does nothing.
						if (hideOkButton && num4 == 1)
						{
							num4++;
						}
						else if (isBuy && num4 == 1)
						{
							num4++;
						}
						else if (!isBuy && num4 == 2)
						{
							num4++;
						}
						else if (!showSSNIcon && num4 == 3)
						{
							num4++;
						}
						else
						{
							if (ctl_bar_icon_rect[num4].Contains(touch))
							{
								switch (num4)
								{
								case 0:
									control_top.GoBackMenu();
									return;
								case 1:
									if (curTouchSelect >= 0)
									{
										MenuExecute(curTouchSelect);
									}
									return;
								case 2:
									confirmPurchase();
									return;
								case 3:
									goToMenu(menu_control_script.WHICH_MENU_OFDASHBOARD);
									return;
								}
							}
							num4++;
						}
					}
					if (showCharStatButton && charStatRect.Contains(touch))
					{
						openStatPage();
					}
				}
			}
		}
		// Runs after either branch, including while the confirm is open, and records the current
		// menu so BuyCoinFinished can return to it.
		if (isBuyCoin && !isTrial && jumpShop_rect.Contains(touch))
		{
			control_top.coin_jump_point = control_top.now_menu;
			goToMenu(menu_control_script.WHICH_MENU_COIN_CHARGETYPE);
		}
	}

	/// <summary>
	/// Uses the same jump-point fields as the shop jump so the stat page can return to the current
	/// menu.
	/// </summary>
	public virtual void openStatPage()
	{
		control_top.shop_jump_point = menu_control_script.WHICH_MENU_CHRINFO;
		control_top.shop_jump_return_point = control_top.now_menu;
		goToMenu(menu_control_script.WHICH_MENU_CHRINFO);
	}

	/// <summary>
	/// Deletes the temporary shop and purchase prefs used to pass state between menus; each key is
	/// checked first.
	/// </summary>
	public virtual void CleanupTemps()
	{
		if (PlayerPrefs.HasKey("BUY_TYPE"))
		{
			PlayerPrefs.DeleteKey("BUY_TYPE");
		}
		if (PlayerPrefs.HasKey("CHAR_SHOP_SEL"))
		{
			PlayerPrefs.DeleteKey("CHAR_SHOP_SEL");
		}
		if (PlayerPrefs.HasKey("STORE_CHAR_SET"))
		{
			PlayerPrefs.DeleteKey("STORE_CHAR_SET");
		}
		if (PlayerPrefs.HasKey("SHOP_CORD"))
		{
			PlayerPrefs.DeleteKey("SHOP_CORD");
		}
		if (PlayerPrefs.HasKey("SHOP_RETURN_NO"))
		{
			PlayerPrefs.DeleteKey("SHOP_RETURN_NO");
		}
		if (PlayerPrefs.HasKey("PURCHASE_COST"))
		{
			PlayerPrefs.DeleteKey("PURCHASE_COST");
		}
		if (PlayerPrefs.HasKey("PURCHASE_ITEM"))
		{
			PlayerPrefs.DeleteKey("PURCHASE_ITEM");
		}
		if (PlayerPrefs.HasKey("SHOP_CORD_flag"))
		{
			PlayerPrefs.DeleteKey("SHOP_CORD_flag");
		}
		if (PlayerPrefs.HasKey("PURCHASE_EXECUTE"))
		{
			PlayerPrefs.DeleteKey("PURCHASE_EXECUTE");
		}
		if (PlayerPrefs.HasKey("SHOP_BOARD_TYPE"))
		{
			PlayerPrefs.DeleteKey("SHOP_BOARD_TYPE");
		}
		if (PlayerPrefs.HasKey("BOARD_SET_TYPE"))
		{
			PlayerPrefs.DeleteKey("BOARD_SET_TYPE");
		}
		if (PlayerPrefs.HasKey("SHOP_CHEAT_SET_TYPE"))
		{
			PlayerPrefs.DeleteKey("SHOP_CHEAT_SET_TYPE");
		}
		if (PlayerPrefs.HasKey("COIN_CORD"))
		{
			PlayerPrefs.DeleteKey("COIN_CORD");
		}
	}

	/// <summary>
	/// With _SOCIAL_ 1 a payment browser opens and completion arrives through storePaymentFinished;
	/// with 2 the callback is registered but the pass completes at once; otherwise it completes at
	/// once.
	/// </summary>
	private void BuyHeliPass(int amt)
	{
		if (menu_control_script._SOCIAL_ == 1)
		{
			buy_coin_paymentid = "91000";
			GreeSDKController.SharedInstance().SetDialogCallback("controller", "storePaymentFinished");
			Gree.Sdk.Platform.OpenPaymentBrowser("&itemid=" + buy_coin_paymentid);
			return;
		}
		if (menu_control_script._SOCIAL_ == 2)
		{
			buy_coin_paymentid = "92000";
			OFSDKController.SharedInstance().SetIAPCallback("controller", "storePaymentFinished");
			BuyHeliPassFinished();
			return;
		}
		BuyHeliPassFinished();
	}

	/// <summary>
	/// Acts only when _SOCIAL_ is 1; the id is the "50000 + n" string InitResources wrote into
	/// SetPrefString.
	/// </summary>
	private void BuyCostItem(string paymentid)
	{
		if (menu_control_script._SOCIAL_ == 1)
		{
			buy_coin_paymentid = paymentid;
			GreeSDKController.SharedInstance().SetDialogCallback("controller", "storePaymentFinished");
			Gree.Sdk.Platform.OpenPaymentBrowser("&itemid=" + buy_coin_paymentid);
		}
	}

	/// <summary>
	/// itemid is the menu index; the payment id is "9000" followed by it, so index 2 gives "90002",
	/// which is 90000 or more and routes storePaymentFinished to BuyCoinFinished.
	/// </summary>
	private void BuySkCoins(int amt, int itemid)
	{
		checked
		{
			if (menu_control_script._SOCIAL_ == 1)
			{
				buy_coin_amt = coinpack[itemid];
				buy_coin_paymentid = "9000" + itemid;
				GreeSDKController.SharedInstance().SetDialogCallback("controller", "storePaymentFinished");
				Gree.Sdk.Platform.OpenPaymentBrowser("&itemid=" + buy_coin_paymentid);
			}
			else if (menu_control_script._SOCIAL_ == 2)
			{
				buy_coin_amt = coinpack[itemid];
				buy_coin_paymentid = "9000" + itemid;
				OFSDKController.SharedInstance().SetIAPCallback("controller", "storePaymentFinished");
				BuyCoinFinished(null);
			}
			else
			{
				buy_coin_amt = coinpack[itemid];
				BuyCoinFinished(null);
			}
		}
	}

	/// <summary>
	/// Shows entry 0's confirm texture for three seconds, then returns to coin_jump_point (reset to
	/// -1) or, when none is set, to the charge-type menu. The coin total is added under checked
	/// arithmetic, so overflow throws.
	/// </summary>
	public virtual void BuyCoinFinished(Hashtable msg)
	{
		message = menu_items[0].confirmString;
		showCoinMessage = true;
		delayTime = 3f;
		if (control_top.coin_jump_point == -1)
		{
			goToLevel = menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
		}
		else
		{
			goToLevel = control_top.coin_jump_point;
			control_top.coin_jump_point = -1;
		}
		checked
		{
			int @int = PlayerPrefs.GetInt("GREE_COIN", 0);
			PlayerPrefs.SetInt("GREE_COIN", @int + buy_coin_amt);
		}
		buy_coin_amt = 0;
		if (menu_control_script._SOCIAL_ == 2)
		{
			OpenFeint.AdsShow(true);
		}
	}

	/// <summary>
	/// Buy type defaults to 1 when BUY_TYPE is absent. Only a purchase flagged by both
	/// PURCHASE_EXECUTE and SHOP_CORD_flag changes prefs; either way the finished message is shown.
	/// </summary>
	public virtual void BuyItemFinished()
	{
		int num = 1;
		if (PlayerPrefs.HasKey("BUY_TYPE"))
		{
			num = PlayerPrefs.GetInt("BUY_TYPE");
		}
		if (PlayerPrefs.HasKey("PURCHASE_EXECUTE") && PlayerPrefs.GetInt("PURCHASE_EXECUTE") == 1 && PlayerPrefs.GetInt("SHOP_CORD_flag") == 1)
		{
			if (PlayerPrefs.HasKey("PURCHASE_ITEM"))
			{
				// Marks the bought item's own pref with 2.
				PlayerPrefs.SetInt(PlayerPrefs.GetString("PURCHASE_ITEM"), 2);
				checked
				{
					if (PlayerPrefs.HasKey("SHOP_SUPER_PACK") && PlayerPrefs.GetString("PURCHASE_ITEM") == "SHOP_SUPER_PACK")
					{
						// Super pack: for indexes 0 to 5 builds keys such as "STORE_CCOL_0" + 3 +
						// "_0b" = "STORE_CCOL_03_0b" and marks only keys that already exist.
						int num2 = 0;
						while (true)
						{
							if (num2 >= 6)
							{
								break;
							}
							if (PlayerPrefs.HasKey("STORE_CCOL_0" + num2 + "_0b"))
							{
								PlayerPrefs.SetInt("STORE_CCOL_0" + num2 + "_0b", 2);
							}
							if (PlayerPrefs.HasKey("STORE_CCOL_0" + num2 + "_0c"))
							{
								PlayerPrefs.SetInt("STORE_CCOL_0" + num2 + "_0c", 2);
							}
							if (PlayerPrefs.HasKey("STORE_CCOL_0" + num2 + "_0d"))
							{
								PlayerPrefs.SetInt("STORE_CCOL_0" + num2 + "_0d", 2);
							}
							if (PlayerPrefs.HasKey("STORE_CCOL_0" + num2 + "_0e"))
							{
								PlayerPrefs.SetInt("STORE_CCOL_0" + num2 + "_0e", 2);
							}
							if (PlayerPrefs.HasKey("SHOP_DESIGN_0" + num2 + "_0b"))
							{
								PlayerPrefs.SetInt("SHOP_DESIGN_0" + num2 + "_0b", 2);
							}
							if (PlayerPrefs.HasKey("SHOP_DESIGN_0" + num2 + "_0c"))
							{
								PlayerPrefs.SetInt("SHOP_DESIGN_0" + num2 + "_0c", 2);
							}
							if (PlayerPrefs.HasKey("STORE_CHAR_0" + num2))
							{
								PlayerPrefs.SetInt("STORE_CHAR_0" + num2, 2);
							}
							num2++;
						}
					}
					else if (PlayerPrefs.HasKey("SHOP_BRD_00_01") && PlayerPrefs.GetString("PURCHASE_ITEM") == "SHOP_BRD_00_01")
					{
						// Each listed board item resets its matching limit key to 20, only when
						// that key already exists.
						if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_00_01"))
						{
							PlayerPrefs.SetInt("SHOP_BRD_LIMIT_00_01", 20);
						}
					}
					else if (PlayerPrefs.HasKey("SHOP_BRD_01_01") && PlayerPrefs.GetString("PURCHASE_ITEM") == "SHOP_BRD_01_01")
					{
						if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_01_01"))
						{
							PlayerPrefs.SetInt("SHOP_BRD_LIMIT_01_01", 20);
						}
					}
					else if (PlayerPrefs.HasKey("SHOP_BRD_02_01") && PlayerPrefs.GetString("PURCHASE_ITEM") == "SHOP_BRD_02_01")
					{
						if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_02_01"))
						{
							PlayerPrefs.SetInt("SHOP_BRD_LIMIT_02_01", 20);
						}
					}
					else if (PlayerPrefs.HasKey("SHOP_BRD_00_02") && PlayerPrefs.GetString("PURCHASE_ITEM") == "SHOP_BRD_00_02")
					{
						if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_00_02"))
						{
							PlayerPrefs.SetInt("SHOP_BRD_LIMIT_00_02", 20);
						}
					}
					else if (PlayerPrefs.HasKey("SHOP_BRD_01_02") && PlayerPrefs.GetString("PURCHASE_ITEM") == "SHOP_BRD_01_02")
					{
						if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_01_02"))
						{
							PlayerPrefs.SetInt("SHOP_BRD_LIMIT_01_02", 20);
						}
					}
					else if (PlayerPrefs.HasKey("SHOP_BRD_02_02") && PlayerPrefs.GetString("PURCHASE_ITEM") == "SHOP_BRD_02_02")
					{
						if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_02_02"))
						{
							PlayerPrefs.SetInt("SHOP_BRD_LIMIT_02_02", 20);
						}
					}
					if (PlayerPrefs.GetString("PURCHASE_ITEM").IndexOf("SHOP_CHEAT_") == 0)
					{
						// Appends the last character of the item key, so "SHOP_CHEAT_7" sets
						// "CHEAT_7" to 1.
						PlayerPrefs.SetInt("CHEAT_" + PlayerPrefs.GetString("PURCHASE_ITEM")[PlayerPrefs.GetString("PURCHASE_ITEM").Length - 1], 1);
					}
					// Type 0 with _SOCIAL_ 2 deducts PURCHASE_COST from GREE_COIN; type 1 deducts
					// it from PLAYER_MONEY; other types deduct nothing.
					if (num == 0 && menu_control_script._SOCIAL_ == 2)
					{
						if (PlayerPrefs.HasKey("PURCHASE_COST"))
						{
							PlayerPrefs.SetInt("GREE_COIN", PlayerPrefs.GetInt("GREE_COIN") - PlayerPrefs.GetInt("PURCHASE_COST"));
							PlayerPrefs.DeleteKey("PURCHASE_COST");
						}
					}
					else if (num == 1)
					{
						if (PlayerPrefs.HasKey("PLAYER_MONEY") && PlayerPrefs.HasKey("PURCHASE_COST"))
						{
							PlayerPrefs.SetInt("PLAYER_MONEY", PlayerPrefs.GetInt("PLAYER_MONEY") - PlayerPrefs.GetInt("PURCHASE_COST"));
							PlayerPrefs.DeleteKey("PURCHASE_COST");
						}
						Debug.Log("PLAYER_MONEY=" + PlayerPrefs.HasKey("PLAYER_MONEY"));
					}
					PlayerPrefs.DeleteKey("PURCHASE_ITEM");
				}
			}
			// Clearing PURCHASE_EXECUTE makes a repeat call leave the item prefs untouched.
			PlayerPrefs.DeleteKey("PURCHASE_EXECUTE");
			if (PlayerPrefs.HasKey("SC_STORE_IDENT"))
			{
				PlayerPrefs.DeleteKey("SC_STORE_IDENT");
			}
		}
		if (menu_control_script._SOCIAL_ == 2)
		{
			OpenFeint.AdsShow(true);
		}
		ShowBuyFinished();
	}

	/// <summary>
	/// Shows buydone; Update clears the overlay when showPurchaseDelay reaches zero.
	/// </summary>
	public virtual void ShowBuyFinished()
	{
		showCoinMessage = true;
		message = buydone;
		showPurchaseDelay = 3;
	}

	/// <summary>
	/// With isOFX and _SOCIAL_ 2, starts an in-app purchase whose product string is SC_STORE_IDENT
	/// + 50000 (12 gives "50012"), and does nothing if the key is absent; otherwise it finishes at
	/// once.
	/// </summary>
	public virtual void ProcessItemPurchase(bool isOFX)
	{
		if (isOFX && menu_control_script._SOCIAL_ == 2)
		{
			if (PlayerPrefs.HasKey("SC_STORE_IDENT"))
			{
				int @int = PlayerPrefs.GetInt("SC_STORE_IDENT", 0);
				checked
				{
					@int += 50000;
					OFSDKController.SharedInstance().SetIAPCallback("controller", "storePaymentFinished");
					OpenFeint.InAppPurchaseStart(@int + string.Empty);
				}
			}
		}
		else
		{
			BuyItemFinished();
		}
	}

	/// <summary>
	/// Marks SHOP_HELI_PASS as 2 and returns to a shop menu after three seconds; _SOCIAL_ 2 picks
	/// the top shop menu.
	/// </summary>
	public virtual void BuyHeliPassFinished()
	{
		message = buydone;
		PlayerPrefs.SetInt("SHOP_HELI_PASS", 2);
		showCoinMessage = true;
		delayTime = 3f;
		if (menu_control_script._SOCIAL_ == 2)
		{
			goToLevel = menu_control_script.WHICH_MENU_SHOPTOP;
		}
		else
		{
			goToLevel = menu_control_script.WHICH_MENU_SHOPTYPE;
		}
	}

	/// <summary>
	/// Opens the confirm as a purchase question; OK then reaches executePurchase through
	/// doTouchSelect.
	/// </summary>
	private void confirmPurchase()
	{
		isConfirmPurchase = true;
		message = askbuy;
		showConfirm = true;
	}

	/// <summary>
	/// PURCHASE_EXECUTE = 1 is the flag BuyItemFinished checks; the shop-end menu opens after 0.3
	/// seconds.
	/// </summary>
	private void executePurchase()
	{
		control_top.PlaySound(7);
		PlayerPrefs.SetInt("PURCHASE_EXECUTE", 1);
		delayTime = 0.3f;
		goToLevel = menu_control_script.WHICH_MENU_SHOPEND;
	}

	/// <summary>
	/// Payment callback. It needs code, action and paymentId; code 200 with PAYMENTBROWSER_DONE
	/// completes by the id range, any other action hides the message, and other codes leave the
	/// state unchanged.
	/// </summary>
	public virtual void storePaymentFinished(Hashtable msg)
	{
		checked
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("storePaymentFinished code:", msg["code"]), "action "), msg["action"]));
			if (msg.ContainsKey("code") && msg.ContainsKey("action") && msg.ContainsKey("paymentId"))
			{
				int num2 = UnityBuiltins.parseInt(msg["code"] as string);
				if (num2 == 200)
				{
					if (RuntimeServices.EqualityOperator(msg["action"], "PAYMENTBROWSER_DONE"))
					{
						if (UnityBuiltins.parseInt(buy_coin_paymentid) < 90000)
						{
							if (menu_control_script._SOCIAL_ == 2)
							{
								BuyItemFinished();
							}
							else
							{
								PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
								// Subtracting 50000 restores the item id, so "50012" looks up id
								// 12; executePurchase then lets the shop-end menu finish the item.
								PlayerPrefs.SetString("PURCHASE_ITEM", menu_shopdecision.GetItemKeyById(UnityBuiltins.parseInt(buy_coin_paymentid) - 50000));
								executePurchase();
							}
						}
						else if (string.Equals(buy_coin_paymentid, "91000") || string.Equals(buy_coin_paymentid, "92000"))
						{
							BuyHeliPassFinished();
						}
						else
						{
							BuyCoinFinished(msg);
						}
					}
					else
					{
						showCoinMessage = false;
						if (menu_control_script._SOCIAL_ == 2)
						{
							OpenFeint.AdsShow(true);
						}
					}
				}
			}
			else
			{
				showCoinMessage = false;
				if (menu_control_script._SOCIAL_ == 2)
				{
					OpenFeint.AdsShow(true);
				}
			}
		}
	}

	/// <summary>
	/// Per-frame work in order: slide-in, input, selection blink, then the pending menu switch.
	/// </summary>
	private void updateMenu()
	{
		if (moveUp > 0)
		{
			moveUp -= 20f;
			if (moveUp < 0)
			{
				moveUp = 0f;
			}
			if (moveUp <= 0)
			{
				checked
				{
					if (startopenmenu >= 0)
					{
						curTouchSelect = startopenmenu;
						MenuExecute(startopenmenu);
					}
					if (startopenselect >= 0)
					{
						moveSelected(startopenselect, true);
					}
				}
			}
		}
		// On phones every touch of this frame is passed; y is flipped because input has y upward,
		// so on a 320-high screen touch y 300 becomes 20.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			int num = Input.touchCount;
			if (num > 0)
			{
				checked
				{
					if (!touchSet)
					{
						Vector2 position = default(Vector2);
						for (int i = 0; i < num; i++)
						{
							Touch touch = Input.GetTouch(i);
							position = touch.position;
							position.y = Screen.height - position.y;
							doTouchSelect(position);
						}
						touchSet = true;
					}
				}
			}
			else
			{
				touchSet = false;
			}
		}
		else if (Input.GetMouseButton(0))
		{
			if (!touchSet)
			{
				Vector3 vector = Input.mousePosition;
				vector.y = (float)Screen.height - vector.y;
				doTouchSelect(vector);
				touchSet = true;
			}
		}
		else
		{
			touchSet = false;
		}
		if (curTouchSelect >= 0)
		{
			// Steps 0.1 per frame, or 0.5 while blinking fast, and reverses at 0 and 1.
			curAlpha += curAlphaAdd * (curTouchSpeedBlink ? 5f : 1f);
			if (curAlpha < 0.0)
			{
				curAlpha = 0f;
				curAlphaAdd = 0f - curAlphaAdd;
			}
			else if (1.0 < (double)curAlpha)
			{
				curAlpha = 1f;
				curAlphaAdd = 0f - curAlphaAdd;
			}
		}
		// When the countdown passes zero, goToLevel goes to the controller and the fast blink
		// stops.
		if (!(delayTime <= 0f))
		{
			delayTime -= Time.deltaTime;
			if (!(delayTime > 0f))
			{
				control_top.next_menu = goToLevel;
				control_top.SetWhichMenu();
				curTouchSpeedBlink = false;
			}
		}
	}

	/// <summary>
	/// Switches immediately, unlike the delayed goToLevel path.
	/// </summary>
	public virtual void goToMenu(int goToLevel)
	{
		control_top.next_menu = goToLevel;
		control_top.SetWhichMenu();
	}

	/// <summary>
	/// Dims the screen with grey at 0.7 alpha, then resets the colour to opaque white before
	/// drawing the panel and message.
	/// </summary>
	public virtual void onCoinMessage()
	{
		float num = 0.3f;
		Color color = GUI.color;
		float num2 = (color.r = num);
		Color color3 = (GUI.color = color);
		float num3 = 0.3f;
		Color color4 = GUI.color;
		float num4 = (color4.g = num3);
		Color color6 = (GUI.color = color4);
		float num5 = 0.3f;
		Color color7 = GUI.color;
		float num6 = (color7.b = num5);
		Color color9 = (GUI.color = color7);
		float num7 = 0.7f;
		Color color10 = GUI.color;
		float num8 = (color10.a = num7);
		Color color12 = (GUI.color = color10);
		GUI.depth = -1000;
		GUI.DrawTexture(fadeOutRect, fadeOutTexture);
		int num9 = 1;
		Color color13 = GUI.color;
		float num10 = (color13.r = num9);
		Color color15 = (GUI.color = color13);
		int num11 = 1;
		Color color16 = GUI.color;
		float num12 = (color16.g = num11);
		Color color18 = (GUI.color = color16);
		int num13 = 1;
		Color color19 = GUI.color;
		float num14 = (color19.b = num13);
		Color color21 = (GUI.color = color19);
		int num15 = 1;
		Color color22 = GUI.color;
		float num16 = (color22.a = num15);
		Color color24 = (GUI.color = color22);
		GUI.DrawTexture(cfm_bg_image_rect, cfm_bg_image);
		GUI.DrawTexture(message_rect, message);
	}

	/// <summary>
	/// Same dimming as onCoinMessage, plus OK and No buttons whose rects doTouchSelect tests.
	/// </summary>
	public virtual void onConfrimGUI()
	{
		float num = 0.3f;
		Color color = GUI.color;
		float num2 = (color.r = num);
		Color color3 = (GUI.color = color);
		float num3 = 0.3f;
		Color color4 = GUI.color;
		float num4 = (color4.g = num3);
		Color color6 = (GUI.color = color4);
		float num5 = 0.3f;
		Color color7 = GUI.color;
		float num6 = (color7.b = num5);
		Color color9 = (GUI.color = color7);
		float num7 = 0.7f;
		Color color10 = GUI.color;
		float num8 = (color10.a = num7);
		Color color12 = (GUI.color = color10);
		GUI.depth = -1000;
		GUI.DrawTexture(fadeOutRect, fadeOutTexture);
		int num9 = 1;
		Color color13 = GUI.color;
		float num10 = (color13.r = num9);
		Color color15 = (GUI.color = color13);
		int num11 = 1;
		Color color16 = GUI.color;
		float num12 = (color16.g = num11);
		Color color18 = (GUI.color = color16);
		int num13 = 1;
		Color color19 = GUI.color;
		float num14 = (color19.b = num13);
		Color color21 = (GUI.color = color19);
		int num15 = 1;
		Color color22 = GUI.color;
		float num16 = (color22.a = num15);
		Color color24 = (GUI.color = color22);
		GUI.DrawTexture(cfm_bg_image_rect, cfm_bg_image);
		if ((object)message != null && !RuntimeServices.EqualityOperator(message_rect, null))
		{
			GUI.DrawTexture(message_rect, message);
		}
		GUI.DrawTexture(ok_image_rect, ok_image);
		GUI.DrawTexture(no_image_rect, no_image);
	}

	/// <summary>
	/// Colour is reset to white first. During slide-in, alpha is (startMoveUp - moveUp) /
	/// startMoveUp, so 200 and 100 give 0.5; afterwards the background uses guiAlpha and the items
	/// full alpha, unless a fade is running.
	/// </summary>
	public virtual void onMenuGUI()
	{
		int num = 1;
		Color color = GUI.color;
		float num2 = (color.r = num);
		Color color3 = (GUI.color = color);
		int num3 = 1;
		Color color4 = GUI.color;
		float num4 = (color4.g = num3);
		Color color6 = (GUI.color = color4);
		int num5 = 1;
		Color color7 = GUI.color;
		float num6 = (color7.b = num5);
		Color color9 = (GUI.color = color7);
		if (!control_top.isFadingOut)
		{
			if (moveUp > 0)
			{
				float num7 = (startMoveUp - moveUp) / startMoveUp;
				Color color10 = GUI.color;
				float num8 = (color10.a = num7);
				Color color12 = (GUI.color = color10);
			}
			else
			{
				float num9 = guiAlpha;
				Color color13 = GUI.color;
				float num10 = (color13.a = num9);
				Color color15 = (GUI.color = color13);
			}
		}
		// The selected item's infoBG, when set, replaces the normal background.
		if (curTouchSelect >= 0 && menu_items[curTouchSelect].infoBG != null)
		{
			GUI.DrawTexture(bg_image_rect, menu_items[curTouchSelect].infoBG);
		}
		else
		{
			GUI.DrawTexture(bg_image_rect, bg_image);
		}
		if ((bool)title_image)
		{
			GUI.DrawTexture(title_image_rect, title_image);
		}
		checked
		{
			if (moveUp == 0)
			{
				if (!control_top.isFadingOut)
				{
					int num11 = 1;
					Color color16 = GUI.color;
					float num12 = (color16.a = num11);
					Color color18 = (GUI.color = color16);
				}
				int num13;
				if (menu_items != null)
				{
					num13 = menu_items.Length;
					for (int num14 = 0; num14 < num13; num14++)
					{
						if (RuntimeServices.EqualityOperator(menu_items[num14], null))
						{
							continue;
						}
						if (menu_items[num14].bgTex != null)
						{
							GUI.DrawTexture(menu_items[num14].bgRect, menu_items[num14].bgTex);
						}
						// Texture choice: cycle texture, then on or off for toggles, then off for
						// unselected and on for the selected item.
						if (menu_items[num14].cycleN > 0)
						{
							GUI.DrawTexture(menu_items[num14].onTexRect, menu_items[num14].cycleTex[menu_items[num14].cycle]);
						}
						else if (menu_items[num14].gotomenu == menu_control_script.WHICH_MENU_TOGGLE)
						{
							if (menu_items[num14].toggleState)
							{
								GUI.DrawTexture(menu_items[num14].onTexRect, menu_items[num14].onTex);
							}
							else
							{
								GUI.DrawTexture(menu_items[num14].onTexRect, menu_items[num14].offTex);
							}
						}
						else if (num14 != curTouchSelect)
						{
							GUI.DrawTexture(menu_items[num14].onTexRect, menu_items[num14].offTex);
						}
						else
						{
							// Red tint: green and blue rise from 0 back to 1 as redSelFadeTime
							// falls to 0.
							if (!(redSelFadeTime <= 0f))
							{
								int num18 = 1;
								Color color28 = GUI.color;
								float num19 = (color28.r = num18);
								Color color30 = (GUI.color = color28);
								float num20 = (1f - redSelFadeTime) / 1f;
								Color color31 = GUI.color;
								float num21 = (color31.g = num20);
								Color color33 = (GUI.color = color31);
								float num22 = (1f - redSelFadeTime) / 1f;
								Color color34 = GUI.color;
								float num23 = (color34.b = num22);
								Color color36 = (GUI.color = color34);
								redSelFadeTime -= Time.deltaTime;
								if (!(redSelFadeTime >= 0f))
								{
									redSelFadeTime = 0f;
								}
							}
							GUI.DrawTexture(menu_items[num14].onTexRect, menu_items[num14].onTex);
							int num24 = 1;
							Color color37 = GUI.color;
							float num25 = (color37.r = num24);
							Color color39 = (GUI.color = color37);
							int num26 = 1;
							Color color40 = GUI.color;
							float num27 = (color40.g = num26);
							Color color42 = (GUI.color = color40);
							int num28 = 1;
							Color color43 = GUI.color;
							float num29 = (color43.b = num28);
							Color color45 = (GUI.color = color43);
						}
						if (menu_items[num14].isLocked)
						{
							// locked, current and broken share one rect each, moved to each item
							// before drawing.
							lockedRect.x = menu_items[num14].onTexRect.x + menu_items[num14].onTexRect.width / 2f * sdp + menu_items[num14].lockedOffX * sdp;
							lockedRect.y = menu_items[num14].onTexRect.y + menu_items[num14].onTexRect.height / 2f * sdp + menu_items[num14].lockedOffY * sdp;
							GUI.DrawTexture(lockedRect, lockedTex);
						}
						if (menu_items[num14].isCurrent)
						{
							currentRect.y = menu_items[num14].onTexRect.y + menu_items[num14].onTexRect.height / 2f * sdp;
							GUI.DrawTexture(currentRect, currentTex);
						}
						if (menu_items[num14].isBroken)
						{
							brokenRect.x = menu_items[num14].onTexRect.x + menu_items[num14].onTexRect.width / 2f * sdp;
							brokenRect.y = menu_items[num14].onTexRect.y + menu_items[num14].onTexRect.height / 2f * sdp;
							GUI.DrawTexture(brokenRect, brokenTex);
						}
						// Prices above zero are drawn; -9999 draws a zero price; other values draw
						// none.
						if (menu_items[num14].price > 0)
						{
							drawPrice(menu_items[num14].price, menu_items[num14].onTexRect.x + menu_items[num14].onTexRect.width / 2f + menu_items[num14].priceLeftPad / sdp, menu_items[num14].onTexRect.y + menu_items[num14].onTexRect.height - menu_items[num14].priceBottomPad / sdp, menu_items[num14].priceUnit);
						}
						else if (menu_items[num14].price == -9999)
						{
							drawPrice(0, menu_items[num14].onTexRect.x + menu_items[num14].onTexRect.width / 2f + menu_items[num14].priceLeftPad / sdp, menu_items[num14].onTexRect.y + menu_items[num14].onTexRect.height - menu_items[num14].priceBottomPad / sdp, menu_items[num14].priceUnit);
						}
					}
				}
				if ((object)infoTex != null)
				{
					GUI.DrawTexture(infoRect, infoTex);
				}
				if (curTouchSelect >= 0 && moveUp == 0 && !control_top.isFadingOut && menu_items[curTouchSelect].infoJumpShop >= 0 && !isTrial)
				{
					GUI.DrawTexture(jumpShop_rect, jumpShop_image);
				}
				if (isTouchContinue >= 0)
				{
					if (curTouchSpeedBlink)
					{
						// While a switch is pending, the continue image is drawn on two frames out
						// of every four.
						if (frmct % 4 >= 2)
						{
							GUI.DrawTexture(touchContinueRect, touchContinue);
						}
					}
					else
					{
						GUI.DrawTexture(touchContinueRect, touchContinue);
					}
				}
				else
				{
					GUI.DrawTexture(ctl_bar_rect, ctl_bar);
					int num30 = 0;
					num13 = ctl_bar_icon.Length;
					while (num30 < num13)
					{
						if (hideOkButton && num30 == 1)
						{
							num30++;
						}
						else if (isBuy && num30 == 1)
						{
							num30++;
						}
						else if (!isBuy && num30 == 2)
						{
							num30++;
						}
						else if (!showSSNIcon && num30 == 3)
						{
							num30++;
						}
						else
						{
							GUI.DrawTexture(ctl_bar_icon_rect[num30], ctl_bar_icon[num30]);
							num30++;
						}
					}
					if (showCharStatButton)
					{
						GUI.DrawTexture(charStatRect, charStatTex);
					}
				}
				if (!RuntimeServices.EqualityOperator(decal_items, null))
				{
					num13 = decal_items.Length;
					for (int i = 0; i < num13; i++)
					{
						// Labels are drawn line by line by moving rec.y down by lineBrHt, then
						// rec.y is restored so the next frame starts from the same place.
						if (decal_items[i] != null && (decal_items[i].selIX == -1 || decal_items[i].selIX == curTouchSelect))
						{
							if (!RuntimeServices.EqualityOperator(decal_items[i].labels, null))
							{
								float y = decal_items[i].rec.y;
								int j = 0;
								int num31 = decal_items[i].labels.Length;
								while (j < num31)
								{
									GUI.Label(decal_items[i].rec, decal_items[i].labels[j], _style);
									decal_items[i].rec.y += decal_items[i].lineBrHt;
									j++;
								}
								decal_items[i].rec.y = y;
							}
							if ((bool)decal_items[i].tex)
							{
								GUI.DrawTexture(decal_items[i].rec, decal_items[i].tex);
							}
						}
					}
				}
			}
			// The selection box uses the blinking curAlpha; text-select items get a selRectW by
			// selRectH box centred on the item and raised by 2 units.
			if (curTouchSelect >= 0 && moveUp == 0 && !control_top.isFadingOut)
			{
				float a = curAlpha;
				Color color46 = GUI.color;
				float num32 = (color46.a = a);
				Color color48 = (GUI.color = color46);
				if (menu_items[curTouchSelect].isTextSelect)
				{
					text_sel_rect.x = menu_items[curTouchSelect].onTexRect.x + menu_items[curTouchSelect].onTexRect.width / 2f;
					text_sel_rect.x = text_sel_rect.x - selRectW / sdp / 2f;
					text_sel_rect.y = menu_items[curTouchSelect].onTexRect.y + menu_items[curTouchSelect].onTexRect.height / 2f;
					text_sel_rect.y = text_sel_rect.y - (selRectH / sdp / 2f + 2f / sdp);
					GUI.DrawTexture(text_sel_rect, menu_items[curTouchSelect].selBox);
				}
				else
				{
					GUI.DrawTexture(menu_items[curTouchSelect].onTexRect, menu_items[curTouchSelect].selBox);
				}
			}
			if (isBuyCoin && !isTrial)
			{
				GUI.DrawTexture(jumpShop_rect, jumpCoin_image);
			}
		}
	}

	/// <summary>
	/// Depth-first: sets this object's layer, then recurses into every child transform.
	/// </summary>
	public virtual void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj.transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			Transform transform = current as Transform;
			UnityRuntimeServices.Update(enumerator, current);
			SetLayerRecursively(transform.gameObject, newLayer);
		}
	}

	/// <summary>
	/// Lays out slots from right to left: the unit symbol goes in the rightmost slot and the digits
	/// to its left, least significant first. Unit 4 adds a decimal point after two digits and uses
	/// at least 5 slots, so 150 shows as 1.50 and 5 as 0.05; units other than 0, 1, 3 and 4 leave
	/// the symbol slot empty.
	/// </summary>
	public virtual void drawPrice(int price, float px, float py, int unit)
	{
		int num = price;
		checked
		{
			int num2 = 1;
			bool flag = unit == 4;
			if (num == 0)
			{
				num2++;
			}
			else
			{
				while (num != 0)
				{
					num2++;
					num /= 10;
				}
				if (flag)
				{
					num2++;
					if (num2 < 5)
					{
						num2 = 5;
					}
				}
			}
			// Step between digits is the digit texture width in pixels less 4; starting px is set
			// so the whole run is centred on the given x.
			float num3 = (float)priceNTex[0].width / sdp - 4f;
			px = px + num3 * (float)num2 / 2f - num3;
			for (int num4 = num2 - 1; num4 >= 0; num4--)
			{
				priceNRect[num4].width = (float)priceSK.width / sdp;
				priceNRect[num4].x = px;
				priceNRect[num4].y = py;
				px -= num3;
			}
			num2--;
			num = price;
			if (unit == 0)
			{
				priceNRect[num2].width = (float)priceCoin.width / sdp;
				GUI.DrawTexture(priceNRect[num2], priceCoin);
			}
			else if (unit == 1)
			{
				priceNRect[num2].width = (float)priceSK.width / sdp;
				GUI.DrawTexture(priceNRect[num2], priceSK);
			}
			else if (unit == 3)
			{
				priceNRect[num2].width = (float)priceGreeCoin.width / sdp;
				GUI.DrawTexture(priceNRect[num2], priceGreeCoin);
			}
			else if (unit == 4)
			{
				priceNRect[num2].width = (float)priceDollar.width / sdp;
				GUI.DrawTexture(priceNRect[num2], priceDollar);
				flag = true;
			}
			num2--;
			int num5 = 0;
			if (num == 0)
			{
				GUI.DrawTexture(priceNRect[num2], priceNTex[0]);
			}
			else
			{
				while ((num != 0 || flag) && num2 >= 0)
				{
					GUI.DrawTexture(priceNRect[num2], priceNTex[num % 10]);
					num2--;
					num /= 10;
					num5++;
					if (num5 == 2 && flag)
					{
						GUI.DrawTexture(priceNRect[num2], priceDP);
						num2--;
					}
				}
			}
		}
	}

	/// <summary>
	/// Resets state and overrides inspector values, such as menuPositionSet = true, so a subclass
	/// must change them after Awake. GameObject.Find throws here if no "controller" object exists.
	/// </summary>
	public virtual void Awake()
	{
		showCoinMessage = false;
		showCharStatButton = false;
		showSSNIcon = false;
		showConfirmDelay = 0;
		showPurchaseDelay = 0;
		isTouchContinue = -1;
		curTouchSelect = -1;
		control_top = (menu_control_script)(GameObject.Find("controller").GetComponent(typeof(menu_control_script)) as menu_control_script);
		_style = control_top.confirmStyle;
		isInit = false;
		hideOkButton = false;
		isBuy = false;
		isBuyCoin = false;
		isConfirmPurchase = false;
		infoWidth = 120f;
		infoHeight = 60f;
		infoLeftPad = 15f;
		infoBottomPad = 54f;
		menuPositionSet = true;
		menuPositionTop = -1;
		menuSpacing = -1;
		menuOverrideScale = 0f;
		startopenmenu = -1;
		startopenselect = -1;
		obj3dsize = 100;
		obj3dshow = false;
		ScrollingText = null;
	}

	/// <summary>
	/// num is the bottom of a 300-unit window. Each line's y is num - scrollTime × speed + index ×
	/// 15, and lines outside the window are skipped.
	/// </summary>
	public virtual void onScrollText()
	{
		float num = (ht / 2f + (float)(bg_image.height / 2) - 40f) / sdp;
		checked
		{
			for (int i = 0; i < numScrollLine; i++)
			{
				int num2 = i + scrollOffset;
				scrollTextRect[(i + scrollOffset) % numScrollLine].y = num - scrollTime * (float)offsetScrollSpeed + (float)(num2 * 15);
				if (scrollTextRect[(i + scrollOffset) % numScrollLine].y > num || scrollTextRect[(i + scrollOffset) % numScrollLine].y < num - 15 * numScrollLine)
				{
					continue;
				}
				float num3 = num - 10f - scrollTextRect[(i + scrollOffset) % numScrollLine].y;
				float num4 = scrollTextRect[(i + scrollOffset) % numScrollLine].y - (num - 15 * numScrollLine);
				if (!(num3 < 50f))
				{
					if (!(num4 < 30f))
					{
						int num9 = 1;
						Color color9 = GUI.color;
						float num10 = (color9.a = num9);
						Color color11 = (GUI.color = color9);
					}
					else
					{
						float num5 = num4 / 30f;
						Color color5 = GUI.color;
						float num6 = (color5.a = num5);
						Color color7 = (GUI.color = color5);
					}
				}
				else
				{
					float num7 = num3 / 50f;
					Color color = GUI.color;
					float num8 = (color.a = num7);
					Color color3 = (GUI.color = color);
				}
				GUI.Label(scrollTextRect[(i + scrollOffset) % numScrollLine], ScrollingText[i + scrollOffset], credstyle);
			}
		}
	}

	/// <summary>
	/// Restarts the scroll and builds numScrollLine rects of 250 by 14 logical units left of
	/// centre.
	/// </summary>
	public virtual void setScrollingText(string[] st)
	{
		ScrollingText = st;
		scrollTime = 0f;
		float num = (float)(wt / 2f) - (float)(bg_image.width / 3);
		scrollTextRect = new Rect[numScrollLine];
		checked
		{
			for (int i = 0; i < numScrollLine; i++)
			{
				scrollTextRect[i] = fixSize(num, 0f, 250f, 14f);
			}
			credstyle = new GUIStyle();
			credstyle.fontSize = 14;
			scrollOffset = 0;
			offsetMove = 0f;
		}
	}

	/// <summary>
	/// updateMenu runs first, so this frame's taps see the state from before the delay counters
	/// below change.
	/// </summary>
	public virtual void Update()
	{
		updateMenu();
		frmct++;
		if (showConfirmDelay > 0)
		{
			showConfirmDelay--;
			if (showConfirmDelay == 0)
			{
				showConfirm = true;
			}
		}
		else if (showPurchaseDelay > 0)
		{
			showPurchaseDelay = checked((int)((float)showPurchaseDelay - Time.deltaTime));
			if (showPurchaseDelay <= 0)
			{
				showCoinMessage = false;
				message = null;
			}
		}
		if (!RuntimeServices.EqualityOperator(ScrollingText, null))
		{
			scrollTime += Time.deltaTime;
			// Offset is the number of 15-unit lines scrolled beyond the first window, clamped to
			// the range 0 to length - numScrollLine.
			scrollOffset = checked((int)((scrollTime * (float)offsetScrollSpeed - (float)(15 * numScrollLine)) / 15f));
			if (scrollOffset < 0)
			{
				scrollOffset = 0;
			}
			if (scrollOffset >= checked(((System.Array)ScrollingText).Length - numScrollLine))
			{
				scrollOffset = checked(((System.Array)ScrollingText).Length - numScrollLine);
			}
			checked
			{
				// After the last page arrives, another 300 units of scroll (3.75 seconds at 80 per
				// second) pass, then the menu switches to WHICH_MENU_OPTSOUND.
				if (scrollOffset >= ((System.Array)ScrollingText).Length - numScrollLine)
				{
					offsetMove += Time.deltaTime;
					if (!(offsetMove * (float)offsetScrollSpeed <= (float)(15 * numScrollLine)))
					{
						goToMenu(menu_control_script.WHICH_MENU_OPTSOUND);
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses the array for input and output, holding width, height and sdp. It raises sdp by 2
	/// percent at a time, rebuilding width and height from Screen, until the logical height is at
	/// least the background height.
	/// </summary>
	public virtual void fixSDP(float[] whsdp)
	{
		for (float num = (float)(whsdp[1] / 2f) - (float)(bg_image.height / 2); num < 0f; num = (float)(whsdp[1] / 2f) - (float)(bg_image.height / 2))
		{
			whsdp[2] = whsdp[2] * 1.02f;
			whsdp[1] = (float)Screen.height * whsdp[2];
			whsdp[0] = (float)Screen.width * whsdp[2];
		}
	}

	public virtual void PlaySound(int sn)
	{
		control_top.PlaySound(sn);
	}

	/// <summary>
	/// Needs bg_image, endY, moveUp, menu_items and the layout fields set beforehand, since it
	/// reads them all; the info setters must also run first because infoRect is built here.
	/// </summary>
	public virtual void InitResources()
	{
		isTrial = GameDefine._TRIAL_ == 1;
		cfm_bg_image = control_top.cfm_bg_image;
		no_image = control_top.no_image;
		ok_image = control_top.ok_image;
		touchContinue = control_top.touchContinue;
		fadeOutTexture = control_top.fadeOutTexture;
		loadingTexture = control_top.loadingTexture;
		ctl_bar = control_top.ctl_bar;
		jumpShop_image = control_top.jumpShop_image;
		jumpCoin_image = control_top.jumpCoin_image;
		ctl_bar_icon = control_top.ctl_bar_icon;
		lockedTex = control_top.lockedTex;
		priceNTex = control_top.priceNTex;
		currentTex = control_top.currentTex;
		brokenTex = control_top.brokenTex;
		priceSK = control_top.priceSK;
		priceCoin = control_top.priceCoin;
		askbuy = control_top.askbuy;
		buydone = control_top.buydone;
		priceGreeCoin = control_top.priceGreeCoin;
		priceDollar = control_top.priceDollar;
		priceDP = control_top.priceDP;
		charStatTex = control_top.charStatTex;
		waitMessageTex = control_top.waitMessageTex;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ht = getIPW();
			wt = getIPH();
		}
		else
		{
			ht = Screen.height;
			wt = Screen.width;
		}
		// A 960 by 640 screen gives sdp 0.5, so wt becomes 480 and ht 320 logical units.
		sdp = targetWidth / wt;
		currentH = checked((int)ht);
		currentW = checked((int)wt);
		ht *= sdp;
		wt *= sdp;
		float[] array = new float[3] { wt, ht, sdp };
		fixSDP(array);
		wt = array[0];
		ht = array[1];
		sdp = array[2];
		ctl_bar_icon_rect = new Rect[4];
		currentRect = fixSize(wt / 2f - (float)(cfm_bg_image.width / 2) + 30f, 0f, (float)(currentTex.width / 2), (float)(currentTex.height / 2));
		lockedRect = fixSize(0f, 0f, lockedTex.width, lockedTex.height);
		brokenRect = fixSize(0f, 0f, (float)brokenTex.width * 0.75f, (float)brokenTex.height * 0.75f);
		// The control bar sits just right of the background, and icon 0 is stacked above icon 1
		// near its bottom.
		float num = ((float)bg_image_rect.x + (float)bg_image_rect.width) * sdp;
		float num2 = endY * sdp;
		ctl_bar_rect = fixSize(num, num2, ctl_bar.width, bg_image.height);
		checked
		{
			ctl_bar_icon_rect[3] = fixSize(num + 10f, num2 + 10f, (float)ctl_bar_icon[3].width * 0.85f, (float)ctl_bar_icon[3].height * 0.85f);
			ctl_bar_icon_rect[2] = fixSize(num + 3f, num2 + (float)bg_image.height - 10f - (float)ctl_bar_icon[2].height, (float)ctl_bar_icon[2].width * 0.8f, (float)ctl_bar_icon[2].height * 0.8f);
			ctl_bar_icon_rect[1] = fixSize(num + 3f, num2 + (float)bg_image.height - 10f - (float)ctl_bar_icon[1].height, ctl_bar_icon[1].width, ctl_bar_icon[1].height);
			ctl_bar_icon_rect[0] = fixSize(num + 3f, num2 + (float)bg_image.height - 20f - (float)(ctl_bar_icon[1].height * 2), ctl_bar_icon[0].width, ctl_bar_icon[0].height);
			charStatRect = fixSize(num + 15f, num2 + 15f, charStatTex.width, charStatTex.height);
			float num3 = (float)(wt / 2f) - (float)(cfm_bg_image.width / 2);
			float num4 = (float)(ht / 2f) - (float)(cfm_bg_image.height / 2);
			float num5 = (float)(ht / 2f) + (float)(cfm_bg_image.height / 2);
			float num6 = (float)(wt / 2f) + (float)(cfm_bg_image.width / 2);
			if ((bool)title_image)
			{
				title_image_rect = fixSize(num3, num4, title_image.width, title_image.height);
			}
			float num8 = (float)(wt / 2f) - (float)(bg_image.width / 2);
			float num9 = (float)(ht / 2f) - (float)(bg_image.height / 2);
			int num10 = ((!RuntimeServices.EqualityOperator(menu_items, null)) ? menu_items.Length : 0);
			// Auto layout splits 196 units into equal cells; with 4 items 80 tall at scale 0.75
			// (60), the cell is 49, spacing is -11, and each item steps 60 - 11 = 49.
			if (!menuPositionSet)
			{
				float num11 = ((!(menuOverrideScale > 0f)) ? MENU_SCALE_R : menuOverrideScale);
				float num12 = 196f;
				int num13 = checked((int)((float)menu_items[0].onTex.height * num11));
				float num14 = num12 / (float)num10;
				float num15 = num14 / 2f - (float)(num13 / 2);
				if (menuSpacing == -1)
				{
					menuSpacing = checked((int)(num15 * 2f));
				}
				if (menuPositionTop == -1)
				{
					menuPositionTop = checked((int)(num9 + num15));
				}
				int num16 = menuPositionTop;
				int num17 = 0;
				while (num17 < num10)
				{
					if (RuntimeServices.EqualityOperator(menu_items[num17], null))
					{
						num17++;
						continue;
					}
					menu_items[num17].onTexRect = fixSize(num8 + (float)gcenter(num17), num16, (float)menu_items[num17].onTex.width * num11, (float)menu_items[num17].onTex.height * num11);
					num16 = checked((int)((float)num16 + ((float)menu_items[num17].onTex.height * num11 + (float)menuSpacing)));
					num17++;
				}
			}
			// Confirm panel is centred; OK sits at its lower right with No to its left, and the
			// shop-jump button sits in the panel's lower-right corner.
			jumpShop_rect = fixSize(num6 - 62f, num5 - 57f, 50f, 50f);
			cfm_bg_image_rect = fixSize(num3, num4, cfm_bg_image.width, cfm_bg_image.height);
			title_rect = fixSize(num3 + 5f, num4 + 10f, 100f, 30f);
			message_rect = fixSize(num3 + 10f, num4 + 50f, 240f, 120f);
			ok_image_rect = fixSize(num3 + (float)cfm_bg_image.width - 20f - (float)ok_image.width, num4 + (float)cfm_bg_image.height - 70f - (float)ok_image.height, ok_image.width, ok_image.height);
			no_image_rect = fixSize(num3 + (float)cfm_bg_image.width - 40f - (float)no_image.width - (float)ok_image.width, num4 + (float)cfm_bg_image.height - 70f - (float)no_image.height, no_image.width, no_image.height);
			touchContinueRect = fixSize(wt / 2f - (float)(touchContinue.width / 2), num2 + (float)bg_image.height - (float)touchContinue.height, touchContinue.width, touchContinue.height);
			infoRect = fixSize(num3 + infoLeftPad, num5 - infoBottomPad, infoWidth, infoHeight);
			loadingRect = fixSize(wt / 2f - (float)(loadingTexture.width / 2), ht / 2f - (float)(loadingTexture.height / 2), loadingTexture.width, loadingTexture.height);
			// The fade rect is in raw pixels because it covers the whole screen.
			fadeOutRect = new Rect(0f, 0f, Screen.width, Screen.height);
			bg_image_rect.y = endY;
			startMoveUp = moveUp;
			text_sel_rect = fixSize(0f, 0f, selRectW, selRectH);
			// Sound stays off unless the pref reads "ON"; BGM is started or stopped only when a
			// stored pref differs from the current state.
			control_top.soundEnabled = false;
			if (PlayerPrefs.HasKey("SOUND_ENABLE"))
			{
				control_top.soundEnabled = string.Equals(PlayerPrefs.GetString("SOUND_ENABLE"), "ON");
			}
			if (PlayerPrefs.HasKey("BGM_ENABLE"))
			{
				bool flag = string.Equals(PlayerPrefs.GetString("BGM_ENABLE"), "ON");
				if (flag != control_top.bgmEnabled)
				{
					control_top.bgmEnabled = flag;
					if (flag)
					{
						control_top.StartBGM();
					}
					else
					{
						control_top.StopBGM();
					}
				}
			}
			priceNRect = new Rect[10];
			for (int i = 0; i < 10; i++)
			{
				priceNRect[i] = fixSize(0f, 0f, priceNTex[0].width, priceNTex[0].height);
			}
			obj3dRect = fixSize(num6 - (float)obj3dsize, num5 - (float)obj3dsize, obj3dsize, obj3dsize);
			int num18 = 0;
			// Height of a band reserved at the top when ads show, chosen by social mode and
			// resolution.
			switch (menu_control_script._SOCIAL_)
			{
			case 1:
				num18 = ((!menu_control_script.HighRes) ? 40 : 50);
				break;
			case 2:
				num18 = ((GameDefine._TRIAL_ != 1) ? 0 : 75);
				break;
			}
			if (menu_control_script.HighRes)
			{
				_style.fontSize = 14;
			}
			else
			{
				_style.fontSize = 10;
			}
			int num19 = 0;
			if (control_top.adsShowing)
			{
				float num21 = num9;
				num21 /= sdp;
				// Shift = band - min(free space above the background, band); with band 50 and 30
				// units free the group moves down 20, and with 50 or more free it does not move.
				int num20 = checked((int)((float)num18 - ((!(num21 < (float)num18)) ? ((float)num18) : num21)));
				if (num20 > num18)
				{
					num20 = num18;
				}
				parentGroup = new Rect(0f, num20, Screen.width, Screen.height);
				parentPivot = new Vector2(Screen.width / 2, 0f);
				num19 = num18;
			}
			else
			{
				parentGroup = new Rect(0f, 0f, Screen.width, Screen.height);
				parentPivot = new Vector2(Screen.width / 2, Screen.height / 2);
				num19 = 0;
			}
			parentScale = new Vector2(1f, 1f);
			// Shrinks when band plus panel height exceeds the screen: 320 high, band 50 and panel
			// 300 give scale 270 / 300 = 0.9.
			float num22 = cfm_bg_image.height;
			num22 /= sdp;
			float num23 = (float)num19 + num22 - (float)Screen.height;
			if (!(num23 <= 0f))
			{
				float num24 = Screen.height - num19;
				float num25 = num24 / num22;
				if (menu_control_script._SOCIAL_ == 1)
				{
					num25 = num24 / num22;
				}
				parentScale = new Vector2(num25, num25);
			}
			if (menu_control_script._SOCIAL_ == 1)
			{
				// For _SOCIAL_ 1, priced unit-0 items whose SetPrefString contains a comma become
				// unit-3 "purchase_item" entries, and "12,5" turns into "50012".
				for (int j = 0; j < menu_items.Length; j++)
				{
					if (!RuntimeServices.EqualityOperator(menu_items[j], null) && menu_items[j].priceUnit == 0 && menu_items[j].price > 0 && !(((object)menu_items[j].SetPrefString) == null) && menu_items[j].SetPrefString.IndexOf(",") >= 0)
					{
						menu_items[j].priceUnit = 3;
						menu_items[j].doFunction = "purchase_item";
						string[] array2 = null;
						array2 = menu_items[j].SetPrefString.Split(","[0]);
						menu_items[j].SetPrefString = string.Empty + (50000 + UnityBuiltins.parseInt(array2[0]));
					}
				}
			}
		}
	}

	/// <summary>
	/// Integer offset that centres an item in the background: 300 and 200 wide give 50.
	/// </summary>
	public virtual int gcenter(int i)
	{
		return checked(bg_image.width / 2 - menu_items[i].onTex.width / 2);
	}

	public virtual int getCurTouchSelect()
	{
		return curTouchSelect;
	}

	/// <summary>
	/// Fixes the info panel at 256 by 64 logical units; it takes effect when InitResources builds
	/// infoRect.
	/// </summary>
	public virtual void SetInfoForResWide(bool indent, bool supLow)
	{
		infoWidth = 256f;
		infoHeight = 64f;
	}

	/// <summary>
	/// High resolution, or supLow false, gives a 150 by 75 panel; otherwise it is 200 by 100.
	/// Padding changes only when indent is true.
	/// </summary>
	public virtual void SetInfoForRes(bool indent, bool supLow)
	{
		if (menu_control_script.HighRes || !supLow)
		{
			infoWidth = 150f;
			infoHeight = 75f;
			if (indent)
			{
				infoLeftPad = 30f;
				infoBottomPad = 50f;
			}
		}
		else
		{
			infoWidth = 200f;
			infoHeight = 100f;
			if (indent)
			{
				infoLeftPad = 10f;
				infoBottomPad = 58f;
			}
		}
	}

	/// <summary>
	/// Same size choice as SetInfoForRes, with different values, and it always sets the padding.
	/// </summary>
	public virtual void SetInfoForRes2(bool supLow)
	{
		if (menu_control_script.HighRes || !supLow)
		{
			infoWidth = 150f;
			infoHeight = 75f;
			infoLeftPad = 15f;
			infoBottomPad = 54f;
		}
		else
		{
			infoWidth = 170f;
			infoHeight = 85f;
			infoLeftPad = 12f;
			infoBottomPad = 55f;
		}
	}

	public virtual void OnGUI()
	{
		string[] array = null;
		GUISkin skin = null;
		int i = 0;
		checked
		{
			int num;
			Rect rect;
			if (control_top.isFadingOut)
			{
				float num2 = 1f - control_top.fadeAlpha;
				Color color = GUI.color;
				float num3 = (color.a = num2);
				Color color3 = (GUI.color = color);
				GUI.depth = -1000;
				GUI.DrawTexture(fadeOutRect, fadeOutTexture);
				if (random_tip == -1)
				{
					random_tip = UnityEngine.Random.Range(0, 2);
				}
				array = CreditString.LoadTips[random_tip].Split("#".ToCharArray());
				skin = GUI.skin;
				if (menu_control_script._SOCIAL_ == 1)
				{
					GUI.skin = control_top.JPSkin;
				}
				for (i = 0; i < ((System.Array)array).Length; i++)
				{
					num = 80 + 30 * i;
					int width = Screen.width;
					rect = new Rect(0f, num, width, 30f);
					string content = ((i != 0) ? array[i] : ("TIP: " + array[i]));
					GUIStyle style = control_top.LoadTipStyle;
					GUI.Label(rect, content, style);
				}
				GUI.skin = skin;
				float num4 = control_top.fadeAlpha;
				Color color4 = GUI.color;
				float num5 = (color4.a = num4);
				Color color6 = (GUI.color = color4);
			}
			// The menu, credits and preview are drawn inside the scaled group; the overlays come
			// after EndGroup, so they are unscaled and cover the whole screen.
			GUI.BeginGroup(parentGroup);
			if (parentScale.y != 1f)
			{
				GUIUtility.ScaleAroundPivot(parentScale, parentPivot);
			}
			if (isInit)
			{
				onMenuGUI();
			}
			if (!RuntimeServices.EqualityOperator(ScrollingText, null))
			{
				int num6 = 0;
				Color color7 = GUI.color;
				float num7 = (color7.r = num6);
				Color color9 = (GUI.color = color7);
				int num8 = 0;
				Color color10 = GUI.color;
				float num9 = (color10.g = num8);
				Color color12 = (GUI.color = color10);
				int num10 = 0;
				Color color13 = GUI.color;
				float num11 = (color13.b = num10);
				Color color15 = (GUI.color = color13);
				int num12 = 1;
				Color color16 = GUI.color;
				float num13 = (color16.a = num12);
				Color color18 = (GUI.color = color16);
				onScrollText();
			}
			// The 3D preview is hidden while either overlay is up.
			if (!showCoinMessage && !showConfirm && obj3dshow)
			{
				int num14 = 1;
				Color color19 = GUI.color;
				float num15 = (color19.a = num14);
				Color color21 = (GUI.color = color19);
				GUI.DrawTexture(obj3dRect, control_top.obj3d);
			}
			GUI.EndGroup();
			// The coin message takes precedence over the confirm when both flags are set.
			if (showCoinMessage)
			{
				onCoinMessage();
			}
			else if (showConfirm)
			{
				onConfrimGUI();
			}
		}
	}

	public virtual void Main()
	{
	}

}
