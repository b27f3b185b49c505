/*
 * Runs a skin shop whose children each carry a SkinItem: Awake loads CharacterInfo assets from
 * Resources/Skins, pairs child i with asset i, sets its sprites and colour, and wires its buy and
 * choose buttons. A buy click unlocks with gold through UnlockSkinWithGold, unless ads are allowed
 * and the skin is ad-unlockable; then it only marks the cell and shows AdBtn, whose listener
 * unlocks CurrentAdSkinIndex once TJADHelp.ShowIncent reports success. RefreshUI redraws locks,
 * red dots, prices and in-use labels from GameDate, and OnEnable runs it each time the panel
 * opens.
 */
using System;
using System.Collections.Generic;
using VELMENEX;
using UnityEngine;
using UnityEngine.UI;
public class SkinItemManage : MonoBehaviour
{

    public Button AdBtn;
    [SerializeField]
    private List<CharacterInfo> skinList = new List<CharacterInfo>();
    private void Awake()
    {
        skinList.Clear();
        // Loads every asset under a Resources/Skins folder; the cast throws if one is not a
        // CharacterInfo, and the load order fixes which skin each child gets.
        var loadSkins = Resources.LoadAll("Skins");
        for (int i = 0; i < loadSkins.Length; i++)
        {
            skinList.Add((CharacterInfo)loadSkins[i]);
            Debug.Log("皮肤的名字:" + skinList[i].name);
        }

        for (int i = 0; i < this.transform.childCount; i++)
        {
            // ID equals the child index, the same index GameDate uses for lock state and for the
            // chosen skin.
            this.transform.GetChild(i).GetComponent<SkinItem>().ID = i;
            // The checks aren't exclusive: a name holding two colour words keeps the later sprite,
            // e.g. one with Blue and Red ends as Red, and a name with none keeps the Inspector
            // sprites. SkinPanel.Instance must already be set when this Awake runs.
            if (skinList[i].name.Contains("Blue"))
            {
                Debug.Log(this.transform.GetChild(i).GetComponent<SkinItem>().LockSkinImage.sprite);
                Debug.Log(SkinPanel.Instance.Blue);
                this.transform.GetChild(i).GetComponent<SkinItem>().LockSkinImage.sprite = SkinPanel.Instance.Blue;
                this.transform.GetChild(i).GetComponent<SkinItem>().UnlockSkinImage.sprite = SkinPanel.Instance.Blue;
            }
            if (skinList[i].name.Contains("Green"))
            {
                this.transform.GetChild(i).GetComponent<SkinItem>().LockSkinImage.sprite = SkinPanel.Instance.Green;
                this.transform.GetChild(i).GetComponent<SkinItem>().UnlockSkinImage.sprite = SkinPanel.Instance.Green;
            }
            if (skinList[i].name.Contains("Purple"))
            {
                this.transform.GetChild(i).GetComponent<SkinItem>().LockSkinImage.sprite = SkinPanel.Instance.Purple;
                this.transform.GetChild(i).GetComponent<SkinItem>().UnlockSkinImage.sprite = SkinPanel.Instance.Purple;
            }
            if (skinList[i].name.Contains("Red"))
            {
                this.transform.GetChild(i).GetComponent<SkinItem>().LockSkinImage.sprite = SkinPanel.Instance.Red;
                this.transform.GetChild(i).GetComponent<SkinItem>().UnlockSkinImage.sprite = SkinPanel.Instance.Red;
            }
            if (skinList[i].name.Contains("Yellow"))
            {
                this.transform.GetChild(i).GetComponent<SkinItem>().LockSkinImage.sprite = SkinPanel.Instance.Yellow;
                this.transform.GetChild(i).GetComponent<SkinItem>().UnlockSkinImage.sprite = SkinPanel.Instance.Yellow;
            }
        }

        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).GetComponent<SkinItem>().SetSkinColor(skinList[i].skinMaterial.GetColor("_ColorHigh"));
        }

        for (int i = 0; i < this.transform.childCount; i++)
        {
            // A for-loop variable is shared by all iterations, so the listeners capture this copy;
            // capturing i would give every listener the final value.
            int _index = i;
            //添加金币解锁的监听
            this.transform.GetChild(_index).GetComponent<SkinItem>().BtnGetSkin.onClick.AddListener(() =>
            {
                bool canShowAD = TJCfgHelp.TJCfgCanShowAD();
                //可以视频解锁的皮肤 显示广告按钮
                if (canShowAD && skinList[_index].CanADUnLock)
                {
                    // Ad route: nothing is unlocked or charged here; the cell is marked and its ID
                    // kept in CurrentAdSkinIndex for AdBtn's listener.
                    AdBtn.gameObject.SetActive(true);
                    for (int j = 0; j < this.transform.childCount; j++)
                    {
                        this.transform.GetChild(j).GetComponent<SkinItem>().SelectImage.SetActive(false);
                    }
                    this.transform.GetChild(_index).GetComponent<SkinItem>().SelectImage.SetActive(true);
                    GameDate.CurrentAdSkinIndex = this.transform.GetChild(_index).GetComponent<SkinItem>().ID;
                    return;
                }

                // Runs whether or not the gold suffices; the cell is highlighted afterwards in
                // both cases.
                UnlockSkinWithGold(_index);

                for (int j = 0; j < this.transform.childCount; j++)
                {
                    this.transform.GetChild(j).GetComponent<SkinItem>().SelectImage.SetActive(false);
                }
                this.transform.GetChild(_index).GetComponent<SkinItem>().SelectImage.SetActive(true);
                // When gold falls short RefreshUI doesn't run, so this is what hides an AdBtn left
                // open by an earlier ad-skin pick; with ads off the button is left as it is.
                if (canShowAD)
                {
                    AdBtn.gameObject.SetActive(false);
                }
            });

            //添加选中皮肤的监听
            this.transform.GetChild(_index).GetComponent<SkinItem>().BtnChooseSkin.onClick.AddListener(() =>
            {
                // RefreshUI then relabels the cells and puts this skin on the preview and player
                // models.
                GameDate.CurrentChooseSkinID = this.transform.GetChild(_index).GetComponent<SkinItem>().ID;
                Debug.Log("选择皮肤:" + GameDate.CurrentChooseSkinID);
                for (int j = 0; j < this.transform.childCount; j++)
                {
                    this.transform.GetChild(j).GetComponent<SkinItem>().SelectImage.SetActive(false);
                }
                this.transform.GetChild(_index).GetComponent<SkinItem>().SelectImage.SetActive(true);
                RefreshUI();
            });
        }
    }

    /// <summary>
    /// 用金币解锁皮肤,金币不足时提示
    /// </summary>
    void UnlockSkinWithGold(int index)
    {
        SkinItem item = this.transform.GetChild(index).GetComponent<SkinItem>();
        // The >= test lets gold equal to the cost buy: with 100 gold and a cost of 100 the skin
        // unlocks and 0 gold is left.
        if (GameDate.CurrentGold >= skinList[index].cost)
        {
            Debug.Log("获得皮肤:" + item.ID);
            GameDate.SetSkinUnlockState(item.ID);
            GameDate.CurrentChooseSkinID = item.ID;
            Debug.Log("是否解锁:" + GameDate.GetSkinLockState(item.ID));
            GameDate.CurrentGold -= skinList[index].cost;
            // Runs after the deduction and the new choice, so red dots use the new balance and the
            // models get the new skin.
            RefreshUI();
            // int.Parse throws if the configured value isn't numeric; only the value 1 calls
            // ShowNormal.
            if (int.Parse(ClodeMessageInit.Instance.waterParkMessage.GoldUnlockSkinShowInsertAd) == 1)
            {
                TJADHelp.ShowNormal();
            }
        }
        else
        {
            Debug.Log("金币不足");
            TJApp.ShowToast("金币不足");
        }
    }

    /// <summary>
    /// Lock states and red dots first, then prices, then in-use labels and models; AdBtn is hidden
    /// last, so any refresh drops a pending ad pick.
    /// </summary>
    void RefreshUI()
    {
        RefreshSkinUI();
        RefreshGoldPriceUI();
        RefreshSkinState();
        AdBtn.gameObject.SetActive(false);
    }


    /// <summary>
    /// Marks the cell at index CurrentChooseSkinID, which must be within the child count.
    /// </summary>
    void RefreshSelectState()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).GetComponent<SkinItem>().SelectImage.SetActive(false);
        }
        this.transform.GetChild(GameDate.CurrentChooseSkinID).GetComponent<SkinItem>().SelectImage.SetActive(true);
    }

    void RefreshSkinUI()
    {
        bool isHaveSkinCanUnlock = false;
        Debug.Log("RefreshSkinUI");
        for (int i = 0; i < this.transform.childCount; i++)
        {
            // A true GetSkinLockState result shows the Locked object, and only in that case can
            // the red dot below light.
            this.transform.GetChild(i).GetComponent<SkinItem>().SetSkinItemState(GameDate.GetSkinLockState(i));
            if (GameDate.GetSkinLockState(i) == false)
            {
                this.transform.GetChild(i).GetComponent<SkinItem>().RedPointImage.gameObject.SetActive(false);
            }
            else
            {
                // A locked skin lights its cell dot and the start-panel dot only with enough gold
                // or ad unlock.
                //是否进行解锁
                if (GameDate.CurrentGold >= skinList[i].cost || skinList[i].CanADUnLock == true)
                {
                    isHaveSkinCanUnlock = true;
                    this.transform.GetChild(i).GetComponent<SkinItem>().RedPointImage.gameObject.SetActive(true);
                }
                else
                {
                    this.transform.GetChild(i).GetComponent<SkinItem>().RedPointImage.gameObject.SetActive(false);
                }
            }
        }

        // The start panel's dot is on if any cell's dot is on; StartPanel.Instance must exist
        // whenever this runs.
        StartPanel.Instance.RedPoint.gameObject.SetActive(isHaveSkinCanUnlock);
    }

    /// <summary>
    /// Ad-unlockable skins show the video label and lose the gold icon only while ads are allowed;
    /// nothing in this class turns GoldImage back on.
    /// </summary>
    void RefreshGoldPriceUI()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (TJCfgHelp.TJCfgCanShowAD())
            {
                if (skinList[i].CanADUnLock == true)
                {
                    this.transform.GetChild(i).GetComponent<SkinItem>().TextPriceGold.text = "视频解锁";
                    this.transform.GetChild(i).GetComponent<SkinItem>().GoldImage.gameObject.SetActive(false);
                }
                else
                {
                    this.transform.GetChild(i).GetComponent<SkinItem>().TextPriceGold.text = skinList[i].cost.ToString();
                }
            }
            else
            {
                this.transform.GetChild(i).GetComponent<SkinItem>().TextPriceGold.text = skinList[i].cost.ToString();
            }
        }
    }

    /// <summary>
    /// Labels the cell at CurrentChooseSkinID as in use and applies its CharacterInfo to each model
    /// that is present; GameManager.instance itself is not checked, so it must exist.
    /// </summary>
    void RefreshSkinState()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (GameDate.CurrentChooseSkinID == i)
            {
                this.transform.GetChild(i).GetComponent<SkinItem>().SkinStateText.text = "正在使用";
                if (SkinPanel.Instance != null)
                {
                    SkinPanel.Instance.SkinPlayerModel.GetComponent<CharacterSkin>().SetUp(skinList[GameDate.CurrentChooseSkinID]);
                }

                if (GameManager.instance.MainPlayers != null)
                {
                    GameManager.instance.MainPlayers.GetComponent<CharacterSkin>().SetUp(skinList[GameDate.CurrentChooseSkinID]);
                }
            }
            else
            {
                this.transform.GetChild(i).GetComponent<SkinItem>().SkinStateText.text = "使用";
            }
        }

    }



    /// <summary>
    /// Runs on every enable, after Awake the first time, so reopening the panel picks up gold and
    /// unlocks changed elsewhere.
    /// </summary>
    void OnEnable()
    {
        RefreshUI();
        RefreshSelectState();
    }

    /// <summary>
    /// Added in Start, which runs once, so re-enabling the panel doesn't stack listeners.
    /// </summary>
    void Start()
    {
        //看视频解锁当前选中的皮肤
        AdBtn.onClick.AddListener(() =>
        {
            Debug.Log("进行解锁");
            TJADHelp.ShowIncent((ok) =>
            {
                // On a false result nothing changes and AdBtn stays shown.
                if (ok)
                {
                    Debug.Log("获得皮肤:" + this.transform.GetChild(GameDate.CurrentAdSkinIndex).GetComponent<SkinItem>().ID);
                    // CurrentAdSkinIndex serves as the child index and, through that child's ID,
                    // as the skin ID; the two match because Awake set each ID to its index.
                    GameDate.SetSkinUnlockState(this.transform.GetChild(GameDate.CurrentAdSkinIndex).GetComponent<SkinItem>().ID);
                    GameDate.CurrentChooseSkinID = this.transform.GetChild(GameDate.CurrentAdSkinIndex).GetComponent<SkinItem>().ID;
                    Debug.Log("是否解锁:" + GameDate.GetSkinLockState(this.transform.GetChild(GameDate.CurrentAdSkinIndex).GetComponent<SkinItem>().ID));
                    RefreshUI();
                    if (int.Parse(ClodeMessageInit.Instance.waterParkMessage.GoldUnlockSkinShowInsertAd) == 1)
                    {
                        TJADHelp.ShowNormal();
                    }
                    for (int j = 0; j < this.transform.childCount; j++)
                    {
                        this.transform.GetChild(j).GetComponent<SkinItem>().SelectImage.SetActive(false);
                    }
                    this.transform.GetChild(GameDate.CurrentAdSkinIndex).GetComponent<SkinItem>().SelectImage.SetActive(true);
                    AdBtn.gameObject.SetActive(false);
                }

            });

        });
    }

    void Update()
    {

    }
}
