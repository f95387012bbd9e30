/*
 * Shows a maintenance screen with a server message and a quit button. Start loads the main Ae,
 * deletes scripts and queues a request whose callback stores the message in mMessage. Each frame,
 * UpdateMain moves through LOAD, INIT, FIN and GAME: it fills the texts once the API is idle,
 * plays the Ae and fades in, then waits for the fade and the screen loader before it accepts a
 * quit tap. Drawing starts at INIT and is gated by mDraw.
 */
using Garrimex;

public class Maintenance : BaseScene
{
    enum AEDATA
    {
        MAIN = 0,

        MAX
    };

    enum STEP
    {
        NONE = 0,
        LOAD,
        INIT,
        FIN,
        GAME,
        END,
        FOUT,
        QUIT,
    }

    /// <summary>
    /// Only LOAD, INIT, FIN, GAME and NONE are ever assigned here.
    /// </summary>
    STEP mStep;
    bool mDraw;
    AePlayer[] mAe = new AePlayer[(int)AEDATA.MAX];

    string mMessage = string.Empty;

    void Start()
    {
        mStep = STEP.LOAD;
        mDraw = false;

        //メイン Ae のロード
        mAe[(int)AEDATA.MAIN] = Loader.AePlayer.CreateDirect("PkgAe/Maintenance", "PkgAtlas/Maintenance");

        // スクリプト一時削除
        ScriptManager.ScriptDelete();

        // mMessage stays empty until the success callback runs, so an empty text is what LOAD
        // writes if that callback never runs.
        BaseAPI.AddQueue(() =>
        {
            WebAPI.Maintenance.get_maintenance_message(() =>
            {
                mMessage = BaseAPI.getString(BaseAPI.DATA.MAINTENANCE_MESSAGE);
            }, null);
        });
    }

    public override void OnDestroy()
    {
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; ++i)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
        BaseLoader.ClearAll(true);

        base.OnDestroy();
    }

    public override void UpdateMain()
    {
        switch (mStep)
        {
            case STEP.LOAD:
                // Waiting for the queue to go idle keeps the text from being set before the
                // message arrives.
                if (!BaseAPI.IsBusy)
                {
                    mAe[(int)AEDATA.MAIN]["Text"].String = mMessage;
                    mAe[(int)AEDATA.MAIN]["QuitText"].String = "アプリ終了";
                    mStep = STEP.INIT;
                }
                break;

            case STEP.INIT:
                mAe[(int)AEDATA.MAIN].Play();
                mDraw = true;	//Init時にディスプレイ余白が含まれない

                Garrimex.Fade.In(0.5f);

                mStep = STEP.FIN;
                break;

            case STEP.FIN://フェードイン
                // Both the fade and the loading screen must finish before taps are read.
                if (!Garrimex.Fade.Check() && !Loader.Screen.IsWait)
                {
                    Loader.Screen.Off();

                    mStep = STEP.GAME;
                }
                break;

            case STEP.GAME:
                if (mAe[(int)AEDATA.MAIN]["QuitBtn"].Tap)
                {
                    UnityEngine.Application.Quit();
                    // NONE matches no case, so stepping stops while drawing goes on.
                    mStep = STEP.NONE;
                }
                break;
        }//switch

        if (mDraw)
        {
            Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            mAe[(int)AEDATA.MAIN].Disp();
        }
    }//UpdateMain()

}//class
