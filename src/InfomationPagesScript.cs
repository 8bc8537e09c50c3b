/*
 * Shows a paged set of information, either strings from Contents placed into one Text or one
 * GameObject per page from Items, with next and previous buttons and an "n of N" label. All paging
 * goes through the CurrentPage setter, which clamps the index, shows or hides the buttons, updates
 * whichever page-number labels are assigned and displays the page. Start wires the buttons to step
 * the page and then renders page 0. The optional toggle saves its state under PlayerPrefKey
 * through PlayerPrefsX.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine.UI;

public class InfomationPagesScript : MonoBehaviour
{
    public string PlayerPrefKey;
    public List<string> Contents;
    public List<GameObject> Items;
    public TextMeshProUGUI UGUIPageNumber;
    public Text PageNumber;
    public Text Content;
    public Toggle DoNotShowAgainBtn;
    public Button BtnNext;
    public Button BtnPre;
    int _currentPage;

    /// <summary>
    /// Contents wins when it has entries, so Items is only used while Contents is empty; with both
    /// empty, setting the value changes nothing.
    /// </summary>
    private int CurrentPage
    {
        get
        {
            return _currentPage;
        }
        set
        {
            if (Contents.Count > 0)
            {
                _currentPage = Mathf.Clamp(value, 0, Contents.Count);

                if (Contents.Count > 0)
                {
                    // Next is hidden on the last page and Previous on the first; for example, with
                    // 3 pages, page index 2 shows only Previous and the label reads "3 of 3".
                    BtnNext.gameObject.SetActive(_currentPage < Contents.Count - 1);
                    BtnPre.gameObject.SetActive(_currentPage > 0);
                    if (PageNumber != null)
                        PageNumber.text = (_currentPage + 1).ToString() + " of " + Contents.Count.ToString();

                    if (UGUIPageNumber != null)
                        UGUIPageNumber.text = (_currentPage + 1).ToString() + " of " + Contents.Count.ToString();

                    Content.text = Contents[_currentPage];
                }
            }
            else if (Items.Count > 0)
            {
                _currentPage = Mathf.Clamp(value, 0, Items.Count);

                if (Items.Count > 0)
                {
                    BtnNext.gameObject.SetActive(_currentPage < Items.Count - 1);
                    BtnPre.gameObject.SetActive(_currentPage > 0);
                    if (PageNumber != null)
                        PageNumber.text = (_currentPage + 1).ToString() + " of " + Items.Count.ToString();

                    if (UGUIPageNumber != null)
                        UGUIPageNumber.text = (_currentPage + 1).ToString() + " of " + Items.Count.ToString();

                    for (int i= 0; i < Items.Count;i++)
                    {
                        Items[i].SetActive(i == value);
                    }
                }
            }

        }
    }
    // Use this for initialization
    void Start()
    {
        if (DoNotShowAgainBtn != null)
        {
            DoNotShowAgainBtn.onValueChanged.AddListener(DoNotShowAgainChanged);
        }

        BtnPre.onClick.AddListener(()=> {
            CurrentPage -= 1;
        });

        BtnNext.onClick.AddListener(() => {
            CurrentPage += 1;
        });

        CurrentPage = 0;
        if(UGUIPageNumber == null && PageNumber == null)
        {
            Debug.LogError("At least one of Page number must be set");
        }
    }
    /// <summary>
    /// Goes back to the first one
    /// </summary>
    public void Reset()
    {
        CurrentPage = 0;
    }

    private void DoNotShowAgainChanged(bool value)
    {
        PlayerPrefsX.SetBool(PlayerPrefKey, value);
    }
}
