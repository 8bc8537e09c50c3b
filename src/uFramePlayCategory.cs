/*
 * In Awake, hooks the Button on this GameObject so each click calls
 * LevelManagerService.PlayCategoryButton with this CategoryId, PlayMode and 0.
 */
using MatchThree;
using UnityEngine;
using UnityEngine.UI;

public class uFramePlayCategory : MonoBehaviour
{
    public int CategoryId;
    public Text TxtProgress;
    private Button _thisButton;
    public GamePlayMode PlayMode;

    public uFramePlayCategory()
    {
    }

    private void Awake()
    {
        _thisButton = GetComponent<Button>();
        _thisButton.onClick.AddListener(()=> LevelManagerService.Instance.PlayCategoryButton(CategoryId,PlayMode,0));
    }
}
