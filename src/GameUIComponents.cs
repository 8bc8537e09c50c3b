/*
 * Holds inspector-assigned references to the text, star and animation objects of a game screen.
 * The fields are grouped into a normal mode, with play, win and game-over parts, and a timed mode.
 * The class has no behaviour of its own, so other scripts read these fields to update the display.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class GameUIComponents : MonoBehaviour
{
    public GameObject _NormalPlay;
    public Text PlayTxtCategoryName;
    public Text PlayTxtLevel;
    public Text PlayTxtLevel2;
    public Text PlayTxtMoves;
    public Text PlayTxtBestMoves;
    public GameObject PlayImgStarOn1;
    public GameObject PlayImgStarOn2;
    public GameObject PlayImgStarOn3;
    public Text WinTxtLevel;
    public Text WinTxtMoves;
    public Text WinTxtBestMoves;
    public GAui WinAnimStarOn1;
    public GAui WinAnimStarOn2;
    public GAui WinAnimStarOn3;
    public Text GameOverTxtLevel;
    public Text GameOverTxtMoves;
    public Text GameOverTxtTargetMoves;

    public GameObject _TimePlay;

    public Text PlayTxtTime;
    public Image PlayImgTimeProgressFill;
    
    public GameObject PlayTimeImgStarOn1;
    public GameObject PlayTimeImgStarOn2;
    public GameObject PlayTimeImgStarOn3;

}
