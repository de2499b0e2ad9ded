/*
 * Shows one chapter's comic pages in order, then loads the scene named by the "NextSceneName"
 * preference. Start reads the chapter index from the "Chapter" preference and looks up that
 * chapter's page count in Comic_Class. If the count is zero it leaves at once; otherwise it shows
 * page 0. Each page's sprite name is built from the chapter and page indices, with a
 * "(current/total)" label. tonext moves forward one page and leaves after the last one.
 */
using System;
using UnityEngine;

public class Comic_Script : MonoBehaviour
{
    //マンガ絵の大元を取得
    public GameObject UI_COMIC;

    //マンガ絵をセットするテクスチャーを取得
    public UISprite Sprite_ComicImg;

    //マンガ何枚目?を現すラベルを取得
    public UILabel Label_ComicNum;

    //何枚目のマンガ?かを保持する変数
    private int NowState;

    //何章のマンガか?を保持する変数
    private int ComicNum;

    //どれくらいの絵があるのか?を保持する変数
    private int ComicMax;

    //データをそろえて管理するためのクラス
    [Serializable]
    public class COMICCLASS
    {
        public string Name; //名前
        /// <summary>
        /// Page count for the chapter. Zero skips the chapter. Pages run from 0 to MaxNumber-1, so
        /// 3 pages in chapter 2 use comic_2_0 to comic_2_2.
        /// </summary>
        public int MaxNumber; //絵がどれくらいあるのか?
    }

    /// <summary>
    /// Indexed directly by the stored chapter number, so it needs an entry at every chapter index
    /// that can be saved.
    /// </summary>
    public COMICCLASS[] Comic_Class;

    // Use this for initialization
    private void Start()
    {
        //BGM(タイトルのもの)を再生する
        PlayerPrefs.SetInt("bgm", 1);
        BGM_MANAGER.instance.SetBgm();
        //変数NowStateを０(初めての絵)で初期化する
        NowState = 0;
        //ComicNumにPlayerPrefsから読み込んだ値を入れる
        ComicNum = PlayerPrefs.GetInt("Chapter");
        //ComicMaxに指定した章番号の絵の数を入れる
        ComicMax = Comic_Class[ComicNum].MaxNumber;

        //指定した章に絵が存在するかチェックする
        CheckComicExist();
    }

    //指定した章に絵が存在するかチェック
    private void CheckComicExist()
    {
        //絵の数が０枚だったら
        if (ComicMax == 0)
        {
            //次のシーンに戻る
            toskip();
        }
        else
        {
            //絵をセットする
            SetComic();
        }

    }

    //テクスチャと文字列をセットする
    private void SetComic()
    {

        //テクスチャを指定する
        Sprite_ComicImg.spriteName = "comic_" + ComicNum + "_" + NowState;

        //文字列を指定する
        Label_ComicNum.text = "(" + (NowState + 1) + "/" + ComicMax + ")";

    }

    //次のマンガの絵をセットする
    private void tonext()
    {
        //指定した章のすべての絵を読み終わっていなかったら
        if (NowState < ComicMax - 1)
        {
            //UIの大元を隠す
            UI_COMIC.SetActive(false);
            //描写が更新されるまで
            //一瞬ゲームオブジェクトをかくすことで
            //描写を更新して更新された瞬間を見せない機能
            UI_COMIC.SetActive(true);

            //NowStateの数を増やす
            NowState++;
            //テクスチャとテキストをセットする
            SetComic();
        }
        else
        {
            //すべての絵を読み終わっていたら
            //次のシーンに戻る
            toskip();
        }

    }

    //次のシーンに戻る
    private void toskip()
    {
        //PlayerPrefsにセットされているNextSceneNameの場所から
        //ゲーム内シーンの名前を取得する
        Application.LoadLevel(PlayerPrefs.GetString("NextSceneName"));
    }
}
