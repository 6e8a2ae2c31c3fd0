/*
 * Arranges a row of menu items in a fanned, stepped layout and scrolls it one item at a time,
 * driven by EasyTouch swipes or by direct calls. Start places item i at i times the position
 * offsets and tweens each item out from the origin, then stacks draw depth so item 0 is on top.
 * GotoNextItem and GotoPreItem move activeIndex by one and start a coroutine that re-tweens every
 * item relative to the new front item. They also update submenus, colliders and the linked
 * level-place menu, and isAnimate blocks further steps until that coroutine has waited out the
 * longer tween. GoToPose and GoToPoseUPG reach a target index by repeating those single steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RollingMenu : MonoBehaviour
{
	/// <summary>
	/// Every element needs TweenPosition, TweenRotation and ChangeDepth components, because Start
	/// and both step coroutines fetch them without null checks. It also needs UISprite and UIButton
	/// when IsDeactiveColider is set, and MissionScript or CityScript when IsInLevelMission or
	/// IsInCity is set.
	/// </summary>
	public GameObject[] rollingObj;
	/// <summary>
	/// Index of the front item; the step guards keep it within 0 to rollingObj.Length - 1. When
	/// IsImManager is set it also indexes MySubMenus without a bounds check, so that array needs an
	/// entry for every index the menu can reach.
	/// </summary>
	public int activeIndex;
	public float yOffset;
	public float xRotationOffset;
	public float zRotationOffset;
	/// <summary>
	/// Set by each accepted step and cleared by the step coroutine after its wait; while it is
	/// true, GotoNextItem and GotoPreItem do nothing.
	/// </summary>
	private bool isAnimate;
	/// <summary>
	/// True when the position tween lasts longer than the rotation tween, so the step coroutines
	/// wait on whichever is longer; on a tie the rotation duration is used, which has the same
	/// length.
	/// </summary>
	private bool Pdependency;
	/// <summary>
	/// Per-slot spacing: an item d slots from the front sits at d times xOffset, yOffset and
	/// zOffset, with x and y negated for items before the front in the step coroutines.
	/// </summary>
	public float xOffset = 200f;
	public float zOffset = 200f;
	public float yRotationOffset = 10f;
	public float animateDurationPos = 1f;
	public float animateDurationRot = 1f;
	/// <summary>
	/// Base UIWidget depth. Start gives item i depth StartDepth + rollingObj.Length - i, so 14 with
	/// 3 items gives 17, 16, 15 and earlier items draw above later ones.
	/// </summary>
	public int StartDepth = 14;
	/// <summary>
	/// Selects the swipe axis DetectWhatHaveToDo listens to: false means up/down swipes, true means
	/// right/left swipes.
	/// </summary>
	public bool IsLeftToRight;
	/// <summary>
	/// When set, only the submenu at activeIndex and that submenu's own MySubMenus stay enabled.
	/// </summary>
	public bool IsImManager;
	public RollingMenu[] MySubMenus;
	/// <summary>
	/// When set, only the front item keeps its collider and normal sprite; the others get the
	/// UIButton disabled sprite and colour.
	/// </summary>
	public bool IsDeactiveColider;
	public bool IsWorkWithSwipe = true;
	public AudioSource NextItemSound;
	public AudioSource PreItemSound;
	public GameObject[] HaveToEnable;
	/// <summary>
	/// Lets GoPose toggle the front item's active state when it is asked for the index that is
	/// already in front.
	/// </summary>
	public bool OffWhenSelectAgain = true;
	/// <summary>
	/// If assigned, swipes page this manager instead of stepping this menu's items.
	/// </summary>
	public LevelPlaceManager LevelPlacemgr;
	/// <summary>
	/// Swaps which swipe direction means next and which means previous.
	/// </summary>
	public bool IsInverse;
	public ActiveTweenScript MyTweenActivator;
	/// <summary>
	/// Enabled after each step only if the new front item reports IsUnlock. If both
	/// IsInLevelMission and IsInCity are set, the city check runs last and decides.
	/// </summary>
	public RollingMenu LevelPlaceRollingMenu;
	public bool IsInLevelMission;
	public bool IsInCity;
	private int direction;
	/// <summary>
	/// True from the start of a step coroutine until its wait ends; GoPose and GoPoseUpg poll it so
	/// that their steps run one after another.
	/// </summary>
	private bool GoingToPose;

	public void Start()
	{
		// With an empty rollingObj nothing is laid out and Pdependency keeps its default of false.
		if (this.rollingObj.Length > 0)
		{
			// Running totals: after each item the position grows by the offsets and the rotation
			// shrinks by the rotation offsets. Item i therefore ends at (i*xOffset, i*yOffset,
			// i*zOffset) with rotation minus i times each rotation offset; with xOffset 200, item
			// 2 sits at x = 400.
			float posX = 0f;
			float posZ = 0f;
			float posY = 0f;
			float rotY = 0f;
			float rotX = 0f;
			float rotZ = 0f;
			for (int i = 0; i < this.rollingObj.Length; i++)
			{
				// The rotation is set directly and then also tweened from zero to the same value,
				// so each item animates in from an unrotated pose.
				this.rollingObj[i].transform.rotation = Quaternion.Euler(rotX, rotY, rotZ);
				this.rollingObj[i].GetComponent<TweenRotation>().enabled = true;
				this.rollingObj[i].GetComponent<TweenRotation>().duration = this.animateDurationRot;
				this.rollingObj[i].GetComponent<TweenRotation>().from = new Vector3(0f, 0f, 0f);
				this.rollingObj[i].GetComponent<TweenRotation>().to = new Vector3(rotX, rotY, rotZ);
				this.rollingObj[i].GetComponent<TweenRotation>().PlayForward();
				this.rollingObj[i].GetComponent<TweenPosition>().enabled = true;
				this.rollingObj[i].GetComponent<TweenPosition>().duration = this.animateDurationPos;
				this.rollingObj[i].GetComponent<TweenPosition>().from = new Vector3(0f, 0f, 0f);
				this.rollingObj[i].GetComponent<TweenPosition>().to = new Vector3(posX, posY, posZ);
				this.rollingObj[i].GetComponent<TweenPosition>().PlayForward();
				if (this.rollingObj[i].GetComponent<UIWidget>() != null)
				{
					this.rollingObj[i].GetComponent<UIWidget>().depth = this.StartDepth + this.rollingObj.Length - i;
				}
				// Every item is sent back here, and only item 0 is brought to the top after the
				// loop.
				this.rollingObj[i].GetComponent<ChangeDepth>().GoBack();
				posX += this.xOffset;
				posZ += this.zOffset;
				posY += this.yOffset;
				rotY -= this.yRotationOffset;
				rotX -= this.xRotationOffset;
				rotZ -= this.zRotationOffset;
			}
			this.rollingObj[0].GetComponent<ChangeDepth>().GoTop();
			// The first block enables every submenu and its children; the second disables them all
			// again and then re-enables the active one. The net state is that only
			// MySubMenus[activeIndex] and its own submenus stay enabled. Toggling enabled runs
			// those components' OnEnable and OnDisable while their objects are active, which
			// subscribes and unsubscribes their swipe handlers and switches their HaveToEnable
			// objects.
			if (this.IsImManager)
			{
				for (int j = 0; j < this.MySubMenus.Length; j++)
				{
					if (this.MySubMenus[j] != null)
					{
						this.MySubMenus[j].enabled = true;
						if (this.MySubMenus[j].MySubMenus.Length > 0)
						{
							for (int k = 0; k < this.MySubMenus[j].MySubMenus.Length; k++)
							{
								if (this.MySubMenus[j].MySubMenus[k] != null)
								{
									this.MySubMenus[j].MySubMenus[k].enabled = true;
								}
							}
						}
					}
				}
				if (this.MySubMenus[this.activeIndex] != null)
				{
					this.MySubMenus[this.activeIndex].enabled = true;
					if (this.MySubMenus[this.activeIndex].MySubMenus.Length > 0)
					{
						for (int l = 0; l < this.MySubMenus[this.activeIndex].MySubMenus.Length; l++)
						{
							if (this.MySubMenus[this.activeIndex].MySubMenus[l] != null)
							{
								this.MySubMenus[this.activeIndex].MySubMenus[l].enabled = true;
							}
						}
					}
				}
			}
			if (this.IsImManager)
			{
				for (int m = 0; m < this.MySubMenus.Length; m++)
				{
					if (this.MySubMenus[m] != null)
					{
						this.MySubMenus[m].enabled = false;
						if (this.MySubMenus[m].MySubMenus.Length > 0)
						{
							for (int n = 0; n < this.MySubMenus[m].MySubMenus.Length; n++)
							{
								if (this.MySubMenus[m].MySubMenus[n] != null)
								{
									this.MySubMenus[m].MySubMenus[n].enabled = false;
								}
							}
						}
					}
				}
				if (this.MySubMenus[this.activeIndex] != null)
				{
					this.MySubMenus[this.activeIndex].enabled = true;
					if (this.MySubMenus[this.activeIndex].MySubMenus.Length > 0)
					{
						for (int o = 0; o < this.MySubMenus[this.activeIndex].MySubMenus.Length; o++)
						{
							if (this.MySubMenus[this.activeIndex].MySubMenus[o] != null)
							{
								this.MySubMenus[this.activeIndex].MySubMenus[o].enabled = true;
							}
						}
					}
				}
			}
			// Only the front item stays clickable. This uses the Component.collider shortcut and
			// reads UISprite and UIButton from every item.
			if (this.IsDeactiveColider)
			{
				for (int p = 0; p < this.rollingObj.Length; p++)
				{
					this.rollingObj[p].collider.enabled = false;
					this.rollingObj[p].GetComponent<UISprite>().spriteName = this.rollingObj[p].GetComponent<UIButton>().disabledSprite;
					this.rollingObj[p].GetComponent<UISprite>().color = this.rollingObj[p].GetComponent<UIButton>().disabledColor;
				}
				this.rollingObj[this.activeIndex].collider.enabled = true;
				this.rollingObj[this.activeIndex].GetComponent<UISprite>().spriteName = this.rollingObj[this.activeIndex].GetComponent<UIButton>().normalSprite;
				this.rollingObj[this.activeIndex].GetComponent<UISprite>().color = this.rollingObj[this.activeIndex].GetComponent<UIButton>().defaultColor;
			}
			// Compared only here, so changing the durations after Start does not update
			// Pdependency.
			if (this.animateDurationPos > this.animateDurationRot)
			{
				this.Pdependency = true;
			}
			else
			{
				this.Pdependency = false;
			}
		}
	}

	/// <summary>
	/// Runs each time the component is enabled, including when a manager toggles it. It enables
	/// direct submenus, whose own OnEnable then enables their submenus in turn, and it activates
	/// every HaveToEnable object.
	/// </summary>
	private void OnEnable()
	{
		EasyTouch.On_SwipeStart += new EasyTouch.SwipeStartHandler(this.On_SwipeStart);
		EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(this.On_Swipe);
		EasyTouch.On_SwipeEnd += new EasyTouch.SwipeEndHandler(this.On_SwipeEnd);
		for (int i = 0; i < this.MySubMenus.Length; i++)
		{
			if (this.MySubMenus[i] != null)
			{
				this.MySubMenus[i].enabled = true;
			}
		}
		if (this.HaveToEnable.Length > 0)
		{
			for (int j = 0; j < this.HaveToEnable.Length; j++)
			{
				this.HaveToEnable[j].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Mirrors OnEnable for the swipe events and HaveToEnable, but leaves submenus as they are; a
	/// manager disables those itself.
	/// </summary>
	private void OnDisable()
	{
		this.UnsubscribeEvent();
		if (this.HaveToEnable.Length > 0)
		{
			for (int i = 0; i < this.HaveToEnable.Length; i++)
			{
				this.HaveToEnable[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Removing a delegate that is not subscribed has no effect in C#, so unsubscribing again here
	/// after OnDisable changes nothing extra.
	/// </summary>
	private void OnDestroy()
	{
		this.UnsubscribeEvent();
	}

	private void UnsubscribeEvent()
	{
		EasyTouch.On_SwipeStart -= new EasyTouch.SwipeStartHandler(this.On_SwipeStart);
		EasyTouch.On_Swipe -= new EasyTouch.SwipeHandler(this.On_Swipe);
		EasyTouch.On_SwipeEnd -= new EasyTouch.SwipeEndHandler(this.On_SwipeEnd);
	}

	/// <summary>
	/// Swipe start and end are ignored; only the ongoing-swipe event drives the menu.
	/// </summary>
	private void On_SwipeStart(Gesture gesture)
	{
	}

	/// <summary>
	/// EasyTouch raises this repeatedly during one swipe. Calls made while a step is animating do
	/// nothing because of isAnimate, so the first step is not stacked on itself.
	/// </summary>
	private void On_Swipe(Gesture gesture)
	{
		this.DetectWhatHaveToDo(gesture);
	}

	private void On_SwipeEnd(Gesture gesture)
	{
	}

	/// <summary>
	/// Vertical mode maps Up to previous and Down to next; horizontal mode maps Right to previous
	/// and Left to next. IsInverse swaps each pair, and a non-null LevelPlacemgr receives
	/// GotoPrePage or GotoNextPage in place of the item steps. Any other swipe direction, or
	/// IsWorkWithSwipe set to false, does nothing.
	/// </summary>
	public void DetectWhatHaveToDo(Gesture gesture)
	{
		if (this.IsWorkWithSwipe)
		{
			if (!this.IsLeftToRight)
			{
				if (gesture.swipe == EasyTouch.SwipeType.Up)
				{
					if (this.LevelPlacemgr == null)
					{
						if (!this.IsInverse)
						{
							this.GotoPreItem();
						}
						else
						{
							this.GotoNextItem();
						}
					}
					else if (!this.IsInverse)
					{
						this.LevelPlacemgr.GotoPrePage();
					}
					else
					{
						this.LevelPlacemgr.GotoNextPage();
					}
				}
				else if (gesture.swipe == EasyTouch.SwipeType.Down)
				{
					if (this.LevelPlacemgr == null)
					{
						if (!this.IsInverse)
						{
							this.GotoNextItem();
						}
						else
						{
							this.GotoPreItem();
						}
					}
					else if (!this.IsInverse)
					{
						this.LevelPlacemgr.GotoNextPage();
					}
					else
					{
						this.LevelPlacemgr.GotoPrePage();
					}
				}
			}
			else if (gesture.swipe == EasyTouch.SwipeType.Right)
			{
				if (this.LevelPlacemgr == null)
				{
					if (!this.IsInverse)
					{
						this.GotoPreItem();
					}
					else
					{
						this.GotoNextItem();
					}
				}
				else if (!this.IsInverse)
				{
					this.LevelPlacemgr.GotoPrePage();
				}
				else
				{
					this.LevelPlacemgr.GotoNextPage();
				}
			}
			else if (gesture.swipe == EasyTouch.SwipeType.Left)
			{
				if (this.LevelPlacemgr == null)
				{
					if (!this.IsInverse)
					{
						this.GotoNextItem();
					}
					else
					{
						this.GotoPreItem();
					}
				}
				else if (!this.IsInverse)
				{
					this.LevelPlacemgr.GotoNextPage();
				}
				else
				{
					this.LevelPlacemgr.GotoPrePage();
				}
			}
		}
	}

	/// <summary>
	/// Advances the front item by one. At the last index, or while animating, it returns with no
	/// effect at all, including no sound; NextItemSound must be assigned.
	/// </summary>
	public void GotoNextItem()
	{
		if (this.activeIndex < this.rollingObj.Length - 1 && !this.isAnimate)
		{
			this.NextItemSound.Play();
			this.activeIndex++;
			this.direction = 1;
			this.isAnimate = true;
			// StartCoroutine runs the coroutine up to its first yield at once. All tweens are
			// therefore set up with the new activeIndex, and GoingToPose is already true when this
			// call returns.
			base.StartCoroutine(this.setPositionOfOtherItemsLeft());
			// Same submenu rule as in Start: disable all submenus and their children, then
			// re-enable the one matching the new front item.
			if (this.IsImManager)
			{
				for (int i = 0; i < this.MySubMenus.Length; i++)
				{
					if (this.MySubMenus[i] != null)
					{
						this.MySubMenus[i].enabled = false;
						if (this.MySubMenus[i].MySubMenus.Length > 0)
						{
							for (int j = 0; j < this.MySubMenus[i].MySubMenus.Length; j++)
							{
								if (this.MySubMenus[i].MySubMenus[j] != null)
								{
									this.MySubMenus[i].MySubMenus[j].enabled = false;
								}
							}
						}
					}
				}
				if (this.MySubMenus[this.activeIndex] != null)
				{
					this.MySubMenus[this.activeIndex].enabled = true;
					if (this.MySubMenus[this.activeIndex].MySubMenus.Length > 0)
					{
						for (int k = 0; k < this.MySubMenus[this.activeIndex].MySubMenus.Length; k++)
						{
							if (this.MySubMenus[this.activeIndex].MySubMenus[k] != null)
							{
								this.MySubMenus[this.activeIndex].MySubMenus[k].enabled = true;
							}
						}
					}
				}
			}
			if (this.IsDeactiveColider)
			{
				for (int l = 0; l < this.rollingObj.Length; l++)
				{
					this.rollingObj[l].collider.enabled = false;
					this.rollingObj[l].GetComponent<UISprite>().spriteName = this.rollingObj[l].GetComponent<UIButton>().disabledSprite;
					this.rollingObj[l].GetComponent<UISprite>().color = this.rollingObj[l].GetComponent<UIButton>().disabledColor;
				}
				this.rollingObj[this.activeIndex].collider.enabled = true;
				this.rollingObj[this.activeIndex].GetComponent<UISprite>().spriteName = this.rollingObj[this.activeIndex].GetComponent<UIButton>().normalSprite;
				this.rollingObj[this.activeIndex].GetComponent<UISprite>().color = this.rollingObj[this.activeIndex].GetComponent<UIButton>().defaultColor;
			}
			// LevelPlaceRollingMenu must be assigned when either of these flags is set.
			if (this.IsInLevelMission)
			{
				if (this.rollingObj[this.activeIndex].GetComponent<MissionScript>().IsUnlock)
				{
					this.LevelPlaceRollingMenu.enabled = true;
				}
				else
				{
					this.LevelPlaceRollingMenu.enabled = false;
				}
			}
			if (this.IsInCity)
			{
				if (this.rollingObj[this.activeIndex].GetComponent<CityScript>().IsUnlock)
				{
					this.LevelPlaceRollingMenu.enabled = true;
				}
				else
				{
					this.LevelPlaceRollingMenu.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Mirror of GotoNextItem: steps back by one unless it is already at index 0 or animating, and
	/// plays PreItemSound.
	/// </summary>
	public void GotoPreItem()
	{
		if (this.activeIndex > 0 && !this.isAnimate)
		{
			this.PreItemSound.Play();
			this.activeIndex--;
			this.direction = -1;
			this.isAnimate = true;
			// Uses the Right coroutine, whose start positions assume the menu has just moved back
			// one slot.
			base.StartCoroutine(this.setPositionOfOtherItemsRight());
			if (this.IsImManager)
			{
				for (int i = 0; i < this.MySubMenus.Length; i++)
				{
					if (this.MySubMenus[i] != null)
					{
						this.MySubMenus[i].enabled = false;
						if (this.MySubMenus[i].MySubMenus.Length > 0)
						{
							for (int j = 0; j < this.MySubMenus[i].MySubMenus.Length; j++)
							{
								if (this.MySubMenus[i].MySubMenus[j] != null)
								{
									this.MySubMenus[i].MySubMenus[j].enabled = false;
								}
							}
						}
					}
				}
				if (this.MySubMenus[this.activeIndex] != null)
				{
					this.MySubMenus[this.activeIndex].enabled = true;
					if (this.MySubMenus[this.activeIndex].MySubMenus.Length > 0)
					{
						for (int k = 0; k < this.MySubMenus[this.activeIndex].MySubMenus.Length; k++)
						{
							if (this.MySubMenus[this.activeIndex].MySubMenus[k] != null)
							{
								this.MySubMenus[this.activeIndex].MySubMenus[k].enabled = true;
							}
						}
					}
				}
			}
			if (this.IsDeactiveColider)
			{
				for (int l = 0; l < this.rollingObj.Length; l++)
				{
					this.rollingObj[l].collider.enabled = false;
					this.rollingObj[l].GetComponent<UISprite>().spriteName = this.rollingObj[l].GetComponent<UIButton>().disabledSprite;
					this.rollingObj[l].GetComponent<UISprite>().color = this.rollingObj[l].GetComponent<UIButton>().disabledColor;
				}
				this.rollingObj[this.activeIndex].collider.enabled = true;
				this.rollingObj[this.activeIndex].GetComponent<UISprite>().spriteName = this.rollingObj[this.activeIndex].GetComponent<UIButton>().normalSprite;
				this.rollingObj[this.activeIndex].GetComponent<UISprite>().color = this.rollingObj[this.activeIndex].GetComponent<UIButton>().defaultColor;
			}
			if (this.IsInLevelMission)
			{
				if (this.rollingObj[this.activeIndex].GetComponent<MissionScript>().IsUnlock)
				{
					this.LevelPlaceRollingMenu.enabled = true;
				}
				else
				{
					this.LevelPlaceRollingMenu.enabled = false;
				}
			}
			if (this.IsInCity)
			{
				if (this.rollingObj[this.activeIndex].GetComponent<CityScript>().IsUnlock)
				{
					this.LevelPlaceRollingMenu.enabled = true;
				}
				else
				{
					this.LevelPlaceRollingMenu.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Animates the layout after a forward step. An item d slots before the new front moves from
	/// distance d-1 to d on the negative-x, negative-y, positive-z side, the new front comes from
	/// (xOffset, yOffset, zOffset) to the origin, and an item d slots after moves from d+1 to d.
	/// With activeIndex now 2 and xOffset 200: item 0 goes from x -200 to -400, item 1 from 0 to
	/// -200, item 2 from 200 to 0, and item 3 from 400 to 200.
	/// </summary>
	public IEnumerator setPositionOfOtherItemsLeft()
	{
		this.GoingToPose = true;
		// Counts down as i rises, so for item i it equals activeIndex - i, that item's distance
		// before the new front.
		int tempActiveIndex = this.activeIndex;
		for (int i = 0; i < this.activeIndex; i++)
		{
			this.rollingObj[i].GetComponent<TweenPosition>().ResetToBeginning();
			this.rollingObj[i].GetComponent<TweenPosition>().duration = this.animateDurationPos;
			this.rollingObj[i].GetComponent<TweenPosition>().from = new Vector3((tempActiveIndex - 1) * this.xOffset * -1f, (tempActiveIndex - 1) * this.yOffset * -1f, (tempActiveIndex - 1) * this.zOffset);
			this.rollingObj[i].GetComponent<TweenPosition>().to = new Vector3(tempActiveIndex * this.xOffset * -1f, tempActiveIndex * this.yOffset * -1f, tempActiveIndex * this.zOffset);
			this.rollingObj[i].GetComponent<TweenPosition>().enabled = true;
			this.rollingObj[i].GetComponent<TweenPosition>().GetComponent<UITweener>().enabled = true;
			this.rollingObj[i].GetComponent<TweenPosition>().PlayForward();
			// Rotations follow the same distance rule with positive multiples of the rotation
			// offsets, going from d-1 to d times each offset.
			this.rollingObj[i].GetComponent<TweenRotation>().ResetToBeginning();
			this.rollingObj[i].GetComponent<TweenRotation>().duration = this.animateDurationRot;
			this.rollingObj[i].GetComponent<TweenRotation>().from = new Vector3((tempActiveIndex - 1) * this.xRotationOffset, (tempActiveIndex - 1) * this.yRotationOffset, (tempActiveIndex - 1) * this.zRotationOffset);
			this.rollingObj[i].GetComponent<TweenRotation>().to = new Vector3(tempActiveIndex * this.xRotationOffset, tempActiveIndex * this.yRotationOffset, tempActiveIndex * this.zRotationOffset);
			this.rollingObj[i].GetComponent<TweenRotation>().enabled = true;
			this.rollingObj[i].GetComponent<TweenRotation>().GetComponent<UITweener>().enabled = true;
			this.rollingObj[i].GetComponent<TweenRotation>().PlayForward();
			this.rollingObj[i].GetComponent<ChangeDepth>().GoBack();
			tempActiveIndex--;
		}
		// Each tween is reset and re-aimed before PlayForward, so every step plays from the newly
		// set from value.
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().ResetToBeginning();
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().duration = this.animateDurationPos;
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().from = new Vector3(this.xOffset, this.yOffset, this.zOffset);
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().to = new Vector3(0f, 0f, 0f);
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().enabled = true;
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().GetComponent<UITweener>().enabled = true;
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().PlayForward();
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().ResetToBeginning();
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().duration = this.animateDurationRot;
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().from = new Vector3(this.xRotationOffset, this.yRotationOffset, this.zRotationOffset);
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().to = new Vector3(0f, 0f, 0f);
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().enabled = true;
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().GetComponent<UITweener>().enabled = true;
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().PlayForward();
		// Only the front item is raised with GoTop; every other item is sent back in the
		// surrounding loops.
		this.rollingObj[this.activeIndex].GetComponent<ChangeDepth>().GoTop();
		for (int i = this.activeIndex + 1; i < this.rollingObj.Length; i++)
		{
			this.rollingObj[i].GetComponent<TweenPosition>().ResetToBeginning();
			this.rollingObj[i].GetComponent<TweenPosition>().duration = this.animateDurationPos;
			this.rollingObj[i].GetComponent<TweenPosition>().from = new Vector3((i - this.activeIndex + 1) * this.xOffset, (i - this.activeIndex + 1) * this.yOffset, (i - this.activeIndex + 1) * this.zOffset);
			this.rollingObj[i].GetComponent<TweenPosition>().to = new Vector3((i - this.activeIndex) * this.xOffset, (i - this.activeIndex) * this.yOffset, (i - this.activeIndex) * this.zOffset);
			this.rollingObj[i].GetComponent<TweenPosition>().enabled = true;
			this.rollingObj[i].GetComponent<TweenPosition>().GetComponent<UITweener>().enabled = true;
			this.rollingObj[i].GetComponent<TweenPosition>().PlayForward();
			this.rollingObj[i].GetComponent<TweenRotation>().ResetToBeginning();
			this.rollingObj[i].GetComponent<TweenRotation>().duration = this.animateDurationRot;
			this.rollingObj[i].GetComponent<TweenRotation>().from = new Vector3((i - this.activeIndex + 1) * this.xRotationOffset, (i - this.activeIndex + 1) * this.yRotationOffset, (i - this.activeIndex + 1) * this.zRotationOffset);
			this.rollingObj[i].GetComponent<TweenRotation>().to = new Vector3((i - this.activeIndex) * this.xRotationOffset, (i - this.activeIndex) * this.yRotationOffset, (i - this.activeIndex) * this.zRotationOffset);
			this.rollingObj[i].GetComponent<TweenRotation>().enabled = true;
			this.rollingObj[i].GetComponent<TweenRotation>().GetComponent<UITweener>().enabled = true;
			this.rollingObj[i].GetComponent<TweenRotation>().PlayForward();
			this.rollingObj[i].GetComponent<ChangeDepth>().GoBack();
			tempActiveIndex--;
		}
		// Waits for the longer of the two tween durations, as chosen in Start, before another step
		// is allowed.
		if (this.Pdependency)
		{
			yield return new WaitForSeconds(this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().duration);
		}
		else
		{
			yield return new WaitForSeconds(this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().duration);
		}
		// Clearing both flags releases GotoNextItem, GotoPreItem and the polling loops in GoPose
		// and GoPoseUpg.
		this.isAnimate = false;
		this.GoingToPose = false;
		yield break;
	}

	/// <summary>
	/// Animates the layout after a backward step, in reverse of the Left coroutine. Items before
	/// the front move from distance d+1 to d, the new front comes from (-xOffset, -yOffset,
	/// zOffset) to the origin, and items after move from d-1 to d. With activeIndex now 2 and
	/// xOffset 200: item 1 goes from x -400 to -200, item 2 from -200 to 0, and item 3, the old
	/// front, from 0 to 200.
	/// </summary>
	public IEnumerator setPositionOfOtherItemsRight()
	{
		this.GoingToPose = true;
		// Starts one higher than in the Left coroutine, so for item i it equals activeIndex + 1 -
		// i, that item's distance before the front as it was before the step.
		int tempActiveIndex = this.activeIndex + 1;
		for (int i = 0; i < this.activeIndex; i++)
		{
			this.rollingObj[i].GetComponent<TweenPosition>().ResetToBeginning();
			this.rollingObj[i].GetComponent<TweenPosition>().duration = this.animateDurationPos;
			this.rollingObj[i].GetComponent<TweenPosition>().from = new Vector3(tempActiveIndex * this.xOffset * -1f, tempActiveIndex * this.yOffset * -1f, tempActiveIndex * this.zOffset);
			this.rollingObj[i].GetComponent<TweenPosition>().to = new Vector3((tempActiveIndex - 1) * this.xOffset * -1f, (tempActiveIndex - 1) * this.yOffset * -1f, (tempActiveIndex - 1) * this.zOffset);
			this.rollingObj[i].GetComponent<TweenPosition>().enabled = true;
			this.rollingObj[i].GetComponent<TweenPosition>().GetComponent<UITweener>().enabled = true;
			this.rollingObj[i].GetComponent<TweenPosition>().PlayForward();
			this.rollingObj[i].GetComponent<TweenRotation>().ResetToBeginning();
			this.rollingObj[i].GetComponent<TweenRotation>().duration = this.animateDurationRot;
			this.rollingObj[i].GetComponent<TweenRotation>().from = new Vector3(tempActiveIndex * this.xRotationOffset, tempActiveIndex * this.yRotationOffset, tempActiveIndex * this.zRotationOffset);
			this.rollingObj[i].GetComponent<TweenRotation>().to = new Vector3((tempActiveIndex - 1) * this.xRotationOffset, (tempActiveIndex - 1) * this.yRotationOffset, (tempActiveIndex - 1) * this.zRotationOffset);
			this.rollingObj[i].GetComponent<TweenRotation>().enabled = true;
			this.rollingObj[i].GetComponent<TweenRotation>().GetComponent<UITweener>().enabled = true;
			this.rollingObj[i].GetComponent<TweenRotation>().PlayForward();
			this.rollingObj[i].GetComponent<ChangeDepth>().GoBack();
			tempActiveIndex--;
		}
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().ResetToBeginning();
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().duration = this.animateDurationPos;
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().from = new Vector3(-1f * this.xOffset, -1f * this.yOffset, this.zOffset);
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().to = new Vector3(0f, 0f, 0f);
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().enabled = true;
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().GetComponent<UITweener>().enabled = true;
		this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().PlayForward();
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().ResetToBeginning();
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().duration = this.animateDurationRot;
		// The new front still rotates from the positive rotation offsets, the same start rotation
		// used in a forward step.
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().from = new Vector3(this.xRotationOffset, this.yRotationOffset, this.zRotationOffset);
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().to = new Vector3(0f, 0f, 0f);
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().enabled = true;
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().GetComponent<UITweener>().enabled = true;
		this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().PlayForward();
		this.rollingObj[this.activeIndex].GetComponent<ChangeDepth>().GoTop();
		for (int i = this.activeIndex + 1; i < this.rollingObj.Length; i++)
		{
			this.rollingObj[i].GetComponent<TweenPosition>().ResetToBeginning();
			this.rollingObj[i].GetComponent<TweenPosition>().duration = this.animateDurationPos;
			this.rollingObj[i].GetComponent<TweenPosition>().from = new Vector3((i - this.activeIndex - 1) * this.xOffset, (i - this.activeIndex - 1) * this.yOffset, (i - this.activeIndex - 1) * this.zOffset);
			this.rollingObj[i].GetComponent<TweenPosition>().to = new Vector3((i - this.activeIndex) * this.xOffset, (i - this.activeIndex) * this.yOffset, (i - this.activeIndex) * this.zOffset);
			this.rollingObj[i].GetComponent<TweenPosition>().enabled = true;
			this.rollingObj[i].GetComponent<TweenPosition>().GetComponent<UITweener>().enabled = true;
			this.rollingObj[i].GetComponent<TweenPosition>().PlayForward();
			this.rollingObj[i].GetComponent<TweenRotation>().ResetToBeginning();
			this.rollingObj[i].GetComponent<TweenRotation>().duration = this.animateDurationRot;
			this.rollingObj[i].GetComponent<TweenRotation>().from = new Vector3((i - this.activeIndex - 1) * this.xRotationOffset, (i - this.activeIndex - 1) * this.yRotationOffset, (i - this.activeIndex - 1) * this.zRotationOffset);
			this.rollingObj[i].GetComponent<TweenRotation>().to = new Vector3((i - this.activeIndex) * this.xRotationOffset, (i - this.activeIndex) * this.yRotationOffset, (i - this.activeIndex) * this.zRotationOffset);
			this.rollingObj[i].GetComponent<TweenRotation>().enabled = true;
			this.rollingObj[i].GetComponent<TweenRotation>().GetComponent<UITweener>().enabled = true;
			this.rollingObj[i].GetComponent<TweenRotation>().PlayForward();
			this.rollingObj[i].GetComponent<ChangeDepth>().GoBack();
			tempActiveIndex--;
		}
		if (this.Pdependency)
		{
			yield return new WaitForSeconds(this.rollingObj[this.activeIndex].GetComponent<TweenPosition>().duration);
		}
		else
		{
			yield return new WaitForSeconds(this.rollingObj[this.activeIndex].GetComponent<TweenRotation>().duration);
		}
		this.isAnimate = false;
		this.GoingToPose = false;
		yield break;
	}

	/// <summary>
	/// Starts GoPose as a coroutine; this call returns before the steps finish.
	/// </summary>
	public void GoToPose(int index)
	{
		base.StartCoroutine(this.GoPose(index));
	}

	/// <summary>
	/// Steps toward index one item at a time, waiting in fixed-update ticks while GoingToPose is
	/// true so each step's animation ends before the next call. The loop bounds are read once, so
	/// moving from activeIndex 1 to index 4 makes three GotoNextItem calls. The target item is
	/// activated before stepping begins.
	/// </summary>
	private IEnumerator GoPose(int index)
	{
		if (this.activeIndex < index)
		{
			this.rollingObj[index].SetActive(true);
			for (int i = this.activeIndex; i < index; i++)
			{
				this.GotoNextItem();
				// When the step was accepted, GoingToPose is already true here, because the step
				// coroutine set it synchronously inside GotoNextItem.
				while (this.GoingToPose)
				{
					yield return new WaitForFixedUpdate();
				}
			}
		}
		else if (this.activeIndex > index)
		{
			this.rollingObj[index].SetActive(true);
			for (int i = this.activeIndex; i > index; i--)
			{
				this.GotoPreItem();
				while (this.GoingToPose)
				{
					yield return new WaitForFixedUpdate();
				}
			}
		}
		else if (this.OffWhenSelectAgain)
		{
			// When index is already in front, the item's active state is toggled instead: hiding
			// it calls MyTweenActivator.ActiveMe and showing it calls DeactiveMe.
			// activeInHierarchy also reflects parent objects, so an item hidden by an inactive
			// parent counts as off and is set active.
			if (this.rollingObj[index].gameObject.activeInHierarchy)
			{
				this.rollingObj[index].SetActive(false);
				if (this.MyTweenActivator != null)
				{
					this.MyTweenActivator.ActiveMe();
				}
			}
			else if (!this.rollingObj[index].gameObject.activeInHierarchy)
			{
				this.rollingObj[index].SetActive(true);
				if (this.MyTweenActivator != null)
				{
					this.MyTweenActivator.DeactiveMe();
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Like GoToPose, but it calls objectChangeWin on the given upgradeWinScript after arriving.
	/// </summary>
	public void GoToPoseUPG(int index, upgradeWinScript s)
	{
		base.StartCoroutine(this.GoPoseUpg(index, s));
	}

	/// <summary>
	/// Same stepping as GoPose, without the re-select toggle. s.objectChangeWin runs after the last
	/// step's animation, or at once when index already equals activeIndex, so s must not be null.
	/// </summary>
	private IEnumerator GoPoseUpg(int index, upgradeWinScript s)
	{
		if (this.activeIndex < index)
		{
			this.rollingObj[index].SetActive(true);
			for (int i = this.activeIndex; i < index; i++)
			{
				this.GotoNextItem();
				while (this.GoingToPose)
				{
					yield return new WaitForFixedUpdate();
				}
			}
		}
		else if (this.activeIndex > index)
		{
			this.rollingObj[index].SetActive(true);
			for (int i = this.activeIndex; i > index; i--)
			{
				this.GotoPreItem();
				while (this.GoingToPose)
				{
					yield return new WaitForFixedUpdate();
				}
			}
		}
		s.objectChangeWin();
		yield break;
	}
}
