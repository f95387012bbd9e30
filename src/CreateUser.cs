/*
 * Runs the first-launch login scene. The player either starts fresh (accept the terms, then pick a
 * nickname the server checks) or takes over an existing account with a takeover ID and password.
 * Start queues asynchronous loads of the background player and every dialog animation. UpdateMain
 * waits for the loader, calls init to build the dialogs, then hands per-frame work to a Task
 * running UpdateGame. UpdateGame is a state machine over STATE that opens one DialogAe panel at a
 * time and reacts to taps. It parks in STATE.NONE while a server request or message box is
 * pending, and reaching STEP.END fades out and loads mNextScene.
 */
using System.Collections.Generic;
using Garrimex;

public class CreateUser : BaseScene{

  #region Inner_Class

  /// <summary>
  /// Result codes read from the server's SUCCESS field in CheckUserExist; 1 means the takeover data
  /// was found, and the negative values each select an error text in OpenErrorMsg.
  /// </summary>
  public enum ERROR{
    SUCCESS = 1,
    PASS_NOT_MATCH = -1,
    DATA_NOT_EXIST = -2,
    PASS_NOT_ALPHANUMERIC = -3,
    WORD_COUNT_FALSE = -4
  }

  /// <summary>
  /// Holds dialog animation players keyed by their resource id and shows one of them at a time.
  /// Call LoadAtlas and LoadAe first, then Init once the asynchronous loads are done, then
  /// Open/Close as needed and Update every frame; Delete releases everything.
  /// </summary>
  public class DialogAe{

    //状態
    private enum STATE {
      CLOSE,	//閉じてる
      IN,	//開いていっている
      OPEN,	//開いてる
      OUT,	//閉じていっている
    }

    /// <summary>
    /// Tracks the current panel's transition; TapCheck answers only while this is OPEN.
    /// </summary>
    private STATE mState;

    //===============
    //AE辞書
    Dictionary<string, AePlayer> mAeDic;

    //===============
    //アトラス
    private string mAtlasId;
    /// <summary>
    /// Filled by Init from the id given to LoadAtlas; SetMono reads textures from it, so it must
    /// not be called before Init.
    /// </summary>
    private Atlas mAtlas;

    //===============
    //開いてるAE
    private string mCurrent;

    //------------------------
    //コンストラクター
    public DialogAe(){
      mAeDic = new Dictionary<string, AePlayer>();
    }

    //===========================================
    //状態判定
    public bool IsOpen{ get; private set; }

    //--------------------------
    //数(デバッグ用)
    public int Num{ get { return mAeDic?.Count ?? 0; } }

    //===========================================
    //非同期アトラスロード
    public void LoadAtlas(string _atlasId){
      mAtlasId = _atlasId;
      Loader.Atlas.CreateAsync(_atlasId);
    }

    //--------------------------
    //非同期AEロード
    public void LoadAe(string _aeId){
      // Registers the key with no player yet; Init fills it in. Dictionary.Add throws on a
      // duplicate id, so each id may be loaded only once.
      mAeDic.Add(_aeId, null);
      Loader.AeBinary.CreateAsync(_aeId);
    }

    //===========================================
    //Init
    public void Init(){
      // Init reads the loads requested by LoadAtlas and LoadAe synchronously; the scene waits on
      // BaseLoader.IsBusy before calling it.
      IsOpen=false;
      //Atlas
      mAtlas = Loader.Atlas.Create(mAtlasId);
      //AE
      var work = new List<string>(mAeDic.Keys);
      foreach (var key in work){
	mAeDic[key] = AePlayer.Create(Loader.AeBinary.Create(key), mAtlas, false);
	// Once the player is built, its binary is cleared from the loader cache.
	Loader.AeBinary.Clear(key);
      }
    }

    //===========================================
    //Delete
    public void Delete(){
      foreach (var key in mAeDic.Keys){
	if(mAeDic[key]!=null){
	  mAeDic[key].Delete();
	}
      }
      // After this Num reports 0 through the null-conditional, but every other member would fail,
      // so Delete must be the last call.
      mAeDic = null;
    }

    //===========================================
    //テキスト設定
    public void SetText(string _aeId, string _name, string _text){
      mAeDic[_aeId][_name].String = _text;
    }

    //===========================================
    //テキスト設定
    public void SetTextColor(string _aeId, string _name, ColorEx _col){
      mAeDic[_aeId][_name].Color = _col;
    }

    //===========================================
    //エッジ消去
    public void SetEdgeClear(string _aeId, string _name){
      mAeDic[_aeId][_name].Environment.EdgeTable = null;
    }

    //===========================================
    //モノレイヤー設定
    public void SetMono(string _aeId, string _name, string _tex_name){
      mAeDic[_aeId][_name] = new AeLayerMono(mAtlas[_tex_name]);
    }

    //===========================================
    //表示
    public void SetVisible(string _aeId, string _name, bool _visible){
      mAeDic[_aeId][_name].Visible = _visible;
    }

    //===========================================
    //状態
    public bool TapCheck(string _name){
      // A panel becomes OPEN one Update after Open, so taps are ignored on the frame it opens and
      // while it is closing.
      if(mState!=STATE.OPEN){
	return false;
      }
      return mAeDic[mCurrent][_name].Tap;
    }

    //===========================================
    //開く
    public void Open(string _aeId){
      // Opening a new panel while one is shown stops the old one first, so only the player named
      // by mCurrent is ever drawn.
      if(IsOpen){
	Close();
      }
      mCurrent=_aeId;
      mAeDic[mCurrent].Play();
      mState = STATE.IN;
      IsOpen=true;
    }

    //===========================================
    //閉じる
    public void Close(){
      // Close only stops the player and marks it OUT; IsOpen stays true until the next Update
      // finishes the transition.
      mAeDic[mCurrent].Stop();
      mState = STATE.OUT;
    }

    //===========================================
    //Update
    public void Update(){
      if(!IsOpen){
	return;
      }
      // Only the current panel is drawn, and the state advances one step per frame: IN becomes
      // OPEN, and OUT becomes CLOSE and clears IsOpen so later Updates draw nothing.
      mAeDic[mCurrent].Disp();
      switch(mState){
      case STATE.CLOSE:break;//閉じてる
      case STATE.IN:
	mState=STATE.OPEN;
	break;
      case STATE.OPEN:break;//開いてる
      case STATE.OUT:
	mState=STATE.CLOSE;
	IsOpen=false;
	break;
      }
    }
  }

  /// <summary>
  /// Index into mAe; Start sizes that array with a literal 1.
  /// </summary>
  private enum AEDATA{
    LOGIN_BG,
    MAX
  }

  /// <summary>
  /// Scene lifecycle driven by UpdateMain, separate from the dialog flow in STATE.
  /// </summary>
  private enum STEP{
    NONE,
    INIT,
    FIN,
    GAME,
    END,
    FOUT,
    QUIT
  }

  /// <summary>
  /// Dialog flow driven by UpdateGame; NONE is the idle state held while a server call, web view or
  /// message box is in progress.
  /// </summary>
  private enum STATE{
    NONE,

    INIT,

    //開始画面
    START_SELECT,

    //引継ぎ画面
    TAKEOVER_SELECT,

    TAKEOVER_CHECK_OK,
    TAKEOVER_CAUTION,//引き継ぎ注意事項

    //Googleから引き継ぎ
    TAKEOVER_GP_AUTH,
    TAKEOVER_GP_LOAD,
    TAKEOVER_GP_CHECK,
    TAKEOVER_GP_GET_USERDATA,
    TAKEOVER_GP_CHECK_NG,

    //引継ぎデータ入力
    TAKEOVER_ID_INPUT,
    TAKEOVER_ID_INPUT_WAIT,
    TAKEOVER_PW_INPUT_WAIT,

    //利用規約確認
    TERM_CONFIRM,
    TERM,
    TERM_NG,

    //ユーザーデータ
    USERDATA_INPUT,
    USERDATA_INPUT_WAIT,
    USERDATA_CHECK,
    USERDATA_NG,
    USERDATA_CONFIRM,
  }

  #endregion

  #region Filed

  //=========
  [UnityEngine.SerializeField]	
  private InputText	mInputText = new InputText();

  //=========
  private STEP		mStep;
  private STATE		mState;

  //==========
  private AePlayer[]	mAe;	//AE配列
  /// <summary>
  /// Runs UpdateGame every frame from the end of STEP.INIT until STEP.FOUT clears it.
  /// </summary>
  private Task		mTask;	//TASK

  //============
  private bool		mUseLoader;	//Loader使用
  private DialogAe	mDialog;
  /// <summary>
  /// Scene loaded at STEP.QUIT; the takeover login path replaces it with "CCC".
  /// </summary>
  private string mNextScene		= "StartGirls";//通常の次

  //-------------------
  //選んだ女の子
  private string mSelectGirl;

  //ユーザ名
  private string mUserName		=string.Empty;
  /// <summary>
  /// Set from Google Play save data or from the hash returned by CheckUserExist, and passed to
  /// UserUpdate on takeover.
  /// </summary>
  private string mUserID		=string.Empty;
  private string mTakeOverID		=string.Empty;
  /// <summary>
  /// Kept as typed for the takeover request; the dialog shows it only masked through StringSecret.
  /// </summary>
  private string mTakeOverPW		=string.Empty;

  #endregion

  #region MonoBehaviour

  //============================
  //Start
  void Start(){

    //-------
    //ロードアニメ使用？
    mStep = STEP.INIT;
    // Both machines start at INIT, so UpdateMain waits for the loads below and UpdateGame opens
    // the start panel on its first run.
    mState= STATE.INIT;
    mUseLoader = false;

    mDialog = new DialogAe();

    //========================
    //AE配列
    mAe=new AePlayer[1];
    //AE配列
    Loader.AePlayer.CreateAsync("Ae/Menu_Bg", "Atlas/Menu_Bg", (ap)=>{ mAe[(int)AEDATA.LOGIN_BG] = ap; });
    //----------
    //Dialog
    mDialog.LoadAtlas("Atlas/Login");
    // Every panel id that init or UpdateGame uses must be registered here, because DialogAe.Init
    // builds players only for keys added by LoadAe.
    mDialog.LoadAe("Ae/StartSelect");
    mDialog.LoadAe("Ae/PreCheckNG");
    mDialog.LoadAe("Ae/PreCheckOK");
    mDialog.LoadAe("Ae/PreConfirm");
    mDialog.LoadAe("Ae/TakeoverCheckNG");
    mDialog.LoadAe("Ae/TakeoverCheckOK");
    mDialog.LoadAe("Ae/TakeoverConfirm");
    mDialog.LoadAe("Ae/Term");
    mDialog.LoadAe("Ae/TermCheckNG");
    mDialog.LoadAe("Ae/TermConfirm");
    mDialog.LoadAe("Ae/UserDateConfirm");
    mDialog.LoadAe("Ae/UserDateInput");
    mDialog.LoadAe("Ae/UserDateNG");

    mDialog.LoadAe("Ae/TakeoverInput");
    mDialog.LoadAe("Ae/TakeoverSelect");

    // Divides the stored option by 300; for example, a stored 60 gives 60/3/100 = 0.2.
    Bgm.Volume = UserData.Option.BgmVolume/3f/100.0f;
  }

  //============================
  //OnDestroy
  public override void OnDestroy(){
    // Each owned resource is released and nulled, then loader caches are cleared before the base
    // teardown.
    GooglePlayGamesAccess.Logout();
    if(mAe!=null){
      for(int i=0;i<mAe.Length;i++){
	if(mAe[i]!=null){
	  mAe[i].Delete();
	  mAe[i]=null;
	}
      }
      mAe=null;
    }
    if(mTask!=null){
      mTask.Clear();
      mTask=null;
    }
    if(mInputText!=null){
      mInputText.Delete();
      mInputText=null;
    }
    if(mDialog!=null){
      mDialog.Delete();
      mDialog=null;
    }

    BaseLoader.ClearAll();

    base.OnDestroy();
  }

  //============================
  //Update
  public override void UpdateMain(){
    switch(mStep){
    case STEP.INIT:
      // Waits until the background player and all dialog resources from Start have loaded, since
      // init and DialogAe.Init read them synchronously.
      if(BaseLoader.IsBusy){
	return;
      }
      init();
      Fade.In(0.5f);
      // From here UpdateGame runs every frame; UpdateMain only watches fades and waits for
      // UpdateGame to set STEP.END.
      mTask = new Task(UpdateGame, Priority.USER_SCENE_MAIN);
      mStep=STEP.FIN;
      break;

    case STEP.FIN:
      if(!Fade.Check()){
	mStep=STEP.GAME;
      }
      break;
      
    case STEP.GAME:
      break;

    case STEP.END:
      // Start sets mUseLoader to false, so a fade-out runs here; with it set, the loading screen
      // shows tips after the fade wait instead.
      if(!mUseLoader){
	Fade.Out(0.5f);
      }
      mStep=STEP.FOUT;
      break;

    case STEP.FOUT:
      if(!Fade.Check()){
	// Clearing the task stops UpdateGame before the scene switch.
	mTask.Clear();
	mTask = null;
	if(mUseLoader){
	  Loader.Screen.OnTips(OriginData.GetTips());
	}
	mStep = STEP.QUIT;
      }
      break;

    case STEP.QUIT:
      SceneManager.LoadScene(mNextScene);
      // NONE makes later frames do nothing while the scene loads.
      mStep=STEP.NONE;
      break;
    }
  }

  //============================
  private void init(){
    //Login画面再生

    mAe[(int)AEDATA.LOGIN_BG].Play();
      
    //対話AE初期化
    mDialog.Init();
    // Texts come from OriginData.SysTexts by key; the layer names must match the layers inside
    // each animation.
    mDialog.SetText("Ae/StartSelect", "Font", OriginData.SysTexts["LOGIN_START_SELECT"]);
    //----------
    mDialog.SetText("Ae/TakeoverCheckNG", "Font", OriginData.SysTexts["LOGIN_TAKEOVER_CHECK_NG"]);
    //--------------------
    mDialog.SetText("Ae/TakeoverCheckOK", "Font1", OriginData.SysTexts["LOGIN_TAKEOVER_CHECK_OK"]);
    //----------
    mDialog.SetText("Ae/TakeoverConfirm", "Font", OriginData.SysTexts["LOGIN_USERDATA_CONFIRM"]);
    mDialog.SetText("Ae/TakeoverConfirm", "UserName", OriginData.SysTexts["LOGIN_USERDATA_CONFIRM_USERNAME"]);
    //----------
    mDialog.SetText("Ae/Term", "Font", OriginData.SysTexts["LOGIN_TERM"]);
    //----------
    mDialog.SetText("Ae/TermCheckNG", "Font", OriginData.SysTexts["LOGIN_TERM_CHECK_NG"]);
    //----------
    mDialog.SetText("Ae/TermConfirm", "Font", OriginData.SysTexts["LOGIN_TERM_CONFIRM"]);
    //----------
    mDialog.SetText("Ae/UserDateConfirm", "Font", OriginData.SysTexts["LOGIN_USERDATA_CONFIRM"]);
    mDialog.SetText("Ae/UserDateConfirm", "UserName", OriginData.SysTexts["LOGIN_USERDATA_CONFIRM_USERNAME"]);
    //----------
    mDialog.SetText("Ae/UserDateInput", "Font", OriginData.SysTexts["LOGIN_USERDATA_INPUT"]);
    //----------
    mDialog.SetText("Ae/UserDateNG", "Font", OriginData.SysTexts["LOGIN_USERDATA_NG"]);

    mDialog.SetText("Ae/TakeoverSelect", "Font", OriginData.SysTexts["LOGIN_TAKEOVER_SELECT"]);
    mDialog.SetText("Ae/TakeoverSelect", "InheritanceText", OriginData.SysTexts["LOGIN_TAKEOVER_INHERITANCE"]);
    mDialog.SetText("Ae/TakeoverSelect", "GooglePlayText", OriginData.SysTexts["LOGIN_TAKEOVER_GOOGLEPLAY"]);
    mDialog.SetText("Ae/TakeoverInput", "Font", OriginData.SysTexts["LOGIN_TAKEOVER_INPUT"]);
    mDialog.SetText("Ae/TakeoverInput", "IdTitleText", OriginData.SysTexts["LOGIN_TAKEOVER_ID_TEXT"]);
    mDialog.SetText("Ae/TakeoverInput", "PassTitleText", OriginData.SysTexts["LOGIN_TAKEOVER_PASSWORD_TEXT"]);

    //バイナリキャッシュ消去
    Loader.AeBinary.Clear();
  }

  //============================
  //ゲーム
  private void UpdateGame(){
    //AE背景

    mAe[(int)AEDATA.LOGIN_BG].Disp();
    // The dialog updates before the state machine, so TapCheck sees any IN-to-OPEN step made this
    // frame.
    mDialog.Update();

    switch(mState){

    case STATE.NONE:
      break;

    case STATE.INIT:
      mDialog.Open("Ae/StartSelect");
      mState = STATE.START_SELECT;
      break;

    case STATE.START_SELECT:
      // Button1 continues an existing account through the takeover screens; Button2 starts a new
      // account through the terms.
      if(mDialog.TapCheck("Button1")){ // つづきからはじめる
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
	mDialog.Open("Ae/TakeoverSelect");
	mState = STATE.TAKEOVER_SELECT;

      }else if(mDialog.TapCheck("Button2")){ // あらたにはじめる
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
	mDialog.Open("Ae/TermConfirm");
	mState = STATE.TERM_CONFIRM;
      }
      break;

      // 引き継ぎ
    case STATE.TAKEOVER_SELECT:
      if(mDialog.TapCheck("InheritanceBtn")){ // 引き継ぎIDからはじめる
	mDialog.Close();
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
	mDialog.Open("Ae/TakeoverInput");
	// Both fields are reset and shown empty each time the takeover input panel is entered.
	mTakeOverID=string.Empty;
	mTakeOverPW=string.Empty;
	mDialog.SetText("Ae/TakeoverInput", "Id", mTakeOverID);
	mDialog.SetText("Ae/TakeoverInput", "Pass", mTakeOverPW);
	mState = STATE.TAKEOVER_ID_INPUT;
      }else if(mDialog.TapCheck("GooglePlayBtn")){ // 引き継ぎGooglePlayでログイン
	// The Google Play button only shows a maintenance message; the state stays TAKEOVER_SELECT.
	MessageBox.PlayDialogOK("メンテナンス\n\nGooglePlayServiceはただいま使用できません。", () => {});
      }else if(mDialog.TapCheck("Button1")){ // 戻る
	//タッチ音
	TouchEffect.Se="Se/sysse0003";
	mDialog.Open("Ae/StartSelect");
	mState = STATE.START_SELECT;
      }
      break;
    case STATE.TAKEOVER_GP_AUTH: // GooglePlayで認証
      // Waits for the Google Play sign-in call to finish; a successful sign-in starts loading the
      // save data.
      if(GooglePlayGamesAccess.IsBusy){
	return;
      }
      //結果
      if(GooglePlayGamesAccess.IsAuth){
	GooglePlayGamesAccess.Load();
	mState = STATE.TAKEOVER_GP_CHECK;
      }else{
	mDialog.Open("Ae/TakeoverCheckNG");
        mState = STATE.TAKEOVER_GP_CHECK_NG; // 引き継ぐためのIDが見つかりません
      }

      break;
      // 引き継ぎ GooglePlay確認中
    case STATE.TAKEOVER_GP_CHECK:
      if(GooglePlayGamesAccess.IsBusy){
        return;
      }
      //結果
      if(!GooglePlayGamesAccess.IsError){
	// On a successful load, the ids come from the cloud save and the takeover is checked with an
	// empty password; NONE parks the flow until the server answers.
	mState=STATE.NONE;

	mUserID=GooglePlayGamesAccess.SaveData.UserID;
	mTakeOverID=GooglePlayGamesAccess.SaveData.TakeOverId;
	
	CheckUserExist(mTakeOverID, string.Empty,
		       () => { mState = STATE.TAKEOVER_GP_GET_USERDATA; },
		       () => { // エラーがあったとき
			 mDialog.Open("Ae/TakeoverSelect");
			 mState = STATE.TAKEOVER_SELECT;
		       }
		       );
      }else{
	// GooglePlayServiceからの接続に失敗しました
	mDialog.Close();
	mState = STATE.NONE;

	// On failure, a yes/no box offers a retry (back to authentication) or the not-found panel; the
	// flow idles in NONE until a button is tapped.
	MessageBox.Create(MessageBox.STYLE.TEXT_YESNO, false);
	MessageBox.Text = OriginData.SysTexts["NETWORK_ERROR"];
	MessageBox.Disp(true);
	MessageBox.TapAction = tap => {
	  if (tap == MessageBox.TAP.YES) {
	    //タッチ音
	    TouchEffect.Se="Se/sysse0002";
	    MessageBox.Delete(false);
	    mState = STATE.TAKEOVER_GP_AUTH;
	  }else if (tap == MessageBox.TAP.NO) {
	    //タッチ音
	    TouchEffect.Se="Se/sysse0003";
	    MessageBox.Delete(false);
	    mDialog.Open("Ae/TakeoverCheckNG");
	    mState = STATE.TAKEOVER_GP_CHECK_NG;
	  }
	};
      }
      break;
    case STATE.TAKEOVER_GP_GET_USERDATA:
      // Reached after CheckUserExist succeeds; the nickname is read from the last API response,
      // then the response data is cleared.
      mUserName = BaseAPI.getString(BaseAPI.DATA.NICKNAME);
      BaseAPI.Clear();

      mDialog.SetText("Ae/TakeoverConfirm", "UserNameInput", mUserName);
      mDialog.Open("Ae/TakeoverConfirm");
      mState = STATE.TAKEOVER_CHECK_OK;
      break;
    case STATE.TAKEOVER_CHECK_OK:
      // Button1 opens the caution page in a web view and returns here when it closes;
      // TAKEOVER_CAUTION has no case, so the flow idles meanwhile.
      if(mDialog.TapCheck("Button1")){ // 引き継ぎ時の注意
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
        var  url = OriginData.Url.ServerSwitch("CAUTION_GP");
        FullWebView.Open(url, true, () => {
	  mState = STATE.TAKEOVER_CHECK_OK;
	}, "WebView");
        mState = STATE.TAKEOVER_CAUTION;

      }else if(mDialog.TapCheck("Button2")){ // 戻る
	//タッチ音
	TouchEffect.Se="Se/sysse0003";
	GooglePlayGamesAccess.Logout();
	mDialog.Open("Ae/TakeoverSelect");
	mState = STATE.TAKEOVER_SELECT;
      }else if(mDialog.TapCheck("Button3")){ // この IDつづきからはじめる
	// Idles in NONE while the account is switched and logged in. The login callback sends the
	// scene to "CCC" and ends it, deleting scripts only when the account is past the tutorial.
	mState=STATE.NONE;
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
	UserData.Root.UserUpdate(mUserID, mTakeOverID, mUserName, mTakeOverPW);

	UserData.Root.Login(() => {
	  mNextScene = "CCC";
	  if (!UserData.Root.IsTutorial) {
	    ScriptManager.ScriptDelete();
	  }
	  mStep = STEP.END;
	});
      }
      break;
    case STATE.TAKEOVER_GP_CHECK_NG:
      if(mDialog.TapCheck("Button")){
	//タッチ音
	TouchEffect.Se="Se/sysse0003";
	mDialog.Open("Ae/TakeoverSelect");
	mState = STATE.TAKEOVER_SELECT;
      }
      break;
      //新規引き継ぎ

    case STATE.TAKEOVER_ID_INPUT: //入力
      if(mDialog.TapCheck("IdTextBox")){ // テキストボックス
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
	// The ID and password boxes both open an ASCII keyboard, with different Open arguments; each
	// is seeded with the stored value.
	mInputText.Open(8, UnityEngine.TouchScreenKeyboardType.ASCIICapable, true, false, false, false, string.Empty);
	mInputText.Text = mTakeOverID;
	mState = STATE.TAKEOVER_ID_INPUT_WAIT;
      }else if(mDialog.TapCheck("PassTextBox")){ // テキストボックス
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
	mInputText.Open( 12, UnityEngine.TouchScreenKeyboardType.ASCIICapable, false, false, true, false, string.Empty);
	mInputText.Text = mTakeOverPW;
	mState = STATE.TAKEOVER_PW_INPUT_WAIT;
      }else if(mDialog.TapCheck("Button1")){ // この IDつづきからはじめる
	//タッチ音
	TouchEffect.Se="Se/sysse0002";

	// On success the flow moves to the confirm panel with the user id and nickname filled in; on
	// an error it returns to this input state after the message box.
	CheckUserExist(mTakeOverID, mTakeOverPW,
		       () => { mState = STATE.TAKEOVER_GP_GET_USERDATA; },
		       () => { mState = STATE.TAKEOVER_ID_INPUT; });

      }else if(mDialog.TapCheck("Button2")){ // 戻る
	//タッチ音
	TouchEffect.Se="Se/sysse0003";
	mDialog.Open("Ae/TakeoverSelect");
	mState = STATE.TAKEOVER_SELECT;
      }else if(mDialog.TapCheck("Button3")){ // 引き継ぎ時の注意
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
        var  url = OriginData.Url.ServerSwitch("CAUTION_TO");
        FullWebView.Open(url, true, () => {
	  mState = STATE.TAKEOVER_ID_INPUT;
	}, "WebView");
        mState = STATE.TAKEOVER_CAUTION;
      }
      break;

    case STATE.TAKEOVER_ID_INPUT_WAIT: //入力終了待ち
      if(mInputText.IsDone()){
	mState = STATE.TAKEOVER_ID_INPUT;
        // The entered ID is stored and shown in black with its edge removed, and the input buffer
        // is emptied for the other box.
        mTakeOverID = mInputText.Text;
	mDialog.SetText("Ae/TakeoverInput", "Id", mInputText.Text);
	mDialog.SetTextColor("Ae/TakeoverInput", "Id", ColorEx.Black);
	mDialog.SetEdgeClear("Ae/TakeoverInput", "Id");
	mInputText.Text = string.Empty;
      }

      break;

    case STATE.TAKEOVER_PW_INPUT_WAIT: //入力終了待ち
      if(mInputText.IsDone()){
	mState = STATE.TAKEOVER_ID_INPUT;
        mTakeOverPW = mInputText.Text;
	// The password is shown as one mark per character; for example, "abc123" appears as six marks.
	mDialog.SetText("Ae/TakeoverInput", "Pass", StringSecret(mInputText.Text));
	mDialog.SetTextColor("Ae/TakeoverInput", "Pass", ColorEx.Black);
	mDialog.SetEdgeClear("Ae/TakeoverInput", "Pass");
	mInputText.Text = string.Empty;
      }
      break;

      //利用規約確認
    case STATE.TERM_CONFIRM:
      if(mDialog.TapCheck("Button1")){ // 利用規約
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
        var  url = OriginData.Url.ServerSwitch("TERMS");
        FullWebView.Open(url, true, () => {
	  mState = STATE.TERM_CONFIRM;
	}, "WebView");
        // TERM has no handling; the web view's close callback returns the flow to TERM_CONFIRM.
        mState = STATE.TERM;
      }else if(mDialog.TapCheck("Button2")){ // 利用規約に同意
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
	//ユーザデータ確認
	mDialog.Open("Ae/UserDateInput");
	mState = STATE.USERDATA_INPUT;
      }else if(mDialog.TapCheck("Button3")){ // 戻る
	//タッチ音
	TouchEffect.Se="Se/sysse0003";
	// Declining the terms shows a notice whose only button returns to the terms panel.
	mDialog.Open("Ae/TermCheckNG");
	mState = STATE.TERM_NG;
      }
      
      break;
    case STATE.TERM:
      break;

    case STATE.TERM_NG:
      if(mDialog.TapCheck("Button")){ //はい
	//タッチ音
	TouchEffect.Se="Se/sysse0003";
	mDialog.Open("Ae/TermConfirm");
	mState = STATE.TERM_CONFIRM;
      }
      break;
      //ユーザデータ入力
    case STATE.USERDATA_INPUT:
      if(mDialog.TapCheck("TextBox")){ // テキストボックス
	// The Button branch below needs non-empty input, so a name cannot be confirmed before one is
	// typed or auto-filled.
	mInputText.Open(-1,UnityEngine.TouchScreenKeyboardType.Default,true);
	mState = STATE.USERDATA_INPUT_WAIT;

      }else if (mDialog.TapCheck("Button") && !mInputText.IsEmpty){ // はい

	//タッチ音
	TouchEffect.Se="Se/sysse0002";

	mState=STATE.USERDATA_CHECK;

      }else if(mDialog.TapCheck("AutoInputBtn")){
	//タッチ音
	TouchEffect.Se="Se/sysse0002";

	//名前自動入力ボタン
	string name = OriginData.AutoNames.List[UnityEngine.Random.Range(0, OriginData.AutoNames.List.Count)];
	// Random.Range with int arguments excludes the upper bound, so with 5 names an index from 0 to
	// 4 is picked. The name is written to the input buffer so the confirm step reads it.
	mInputText.Text = name;
	mDialog.SetText("Ae/UserDateInput", "TextBox_Input", name);
	mDialog.SetTextColor("Ae/UserDateInput", "TextBox_Input", ColorEx.Black);
	mDialog.SetEdgeClear("Ae/UserDateInput", "TextBox_Input");
      }
      break;

    case STATE.USERDATA_INPUT_WAIT:
      if(mInputText.IsDone()){
	//入力終了
	mState = STATE.USERDATA_INPUT;
	mDialog.SetText("Ae/UserDateInput", "TextBox_Input", mInputText.Text);
	mDialog.SetTextColor("Ae/UserDateInput", "TextBox_Input", ColorEx.Black);
	mDialog.SetEdgeClear("Ae/UserDateInput", "TextBox_Input");
      }
      break;
      //ユーザデータ確認
    case STATE.USERDATA_CHECK:
      mDialog.Open("Ae/UserDateConfirm");
      // The confirm panel shows the raw input text; it becomes mUserName only when Button1
      // confirms it.
      mDialog.SetText("Ae/UserDateConfirm", "UserNameInput", mInputText.Text);
      mState = STATE.USERDATA_CONFIRM;
      break;

    case STATE.USERDATA_CONFIRM:
      if(mDialog.TapCheck("Button1")){ // ユーザ名で開始
	//タッチ音
	TouchEffect.Se="Se/sysse0002";
	mUserName = mInputText.Text;
	mState=STATE.NONE;

	// The name goes through the server's word check. A CHECK of 1 registers the user and ends the
	// scene with the default next scene; any other value shows an error box that clears the input
	// and reopens the input panel.
	BaseAPI.AddQueue(() => WebAPI.User.ngword(mUserName, () => {
	      var check=BaseAPI.getInt(BaseAPI.DATA.CHECK)==1;
	      if(check){
		//データ更新
		UserData.Root.UserRegist(mUserName);

		mInputText.Clear();
		mDialog.Close();
		mState=STATE.NONE;
		mStep = STEP.END;
	      }else{
		MessageBox.PlayDialogOK(OriginData.SysTexts["INPUT_TEXT_ERROR"], () => {
		    mInputText.Clear();
		    mDialog.SetText("Ae/UserDateInput", "TextBox_Input", string.Empty);
		    mDialog.Open("Ae/UserDateInput");
		    mState=STATE.USERDATA_INPUT;
		  });
	      }
	    }, null));
	
      }else if(mDialog.TapCheck("Button2")){ // さらに戻る
	//タッチ音
	TouchEffect.Se="Se/sysse0003";
	mDialog.Open("Ae/UserDateInput");
	mState=STATE.USERDATA_INPUT;
      }
      
      break;
    }
  }

  //============================
  //OnGUI
  void OnGUI(){
    mInputText.UpdateOnGUI();
  }
  #endregion

  #region Private
  /// <summary>
  /// Returns a string of the same length made only of the replacement character.
  /// </summary>
  private string StringSecret(string text, char replace = '●') => new string(replace, text.Length);

  // エラーメッセージ表示
  void OpenErrorMsg(ERROR err, System.Action cb)
  {
    string message = string.Empty;
    switch (err)
    {
    case ERROR.PASS_NOT_MATCH:
      message = OriginData.SysTexts["BACKUP_PASS_NOT_MATCH"];
      break;
    case ERROR.PASS_NOT_ALPHANUMERIC:
      message = OriginData.SysTexts["BACKUP_PASS_NOT_ALPHANUMERIC"];
      break;
    case ERROR.DATA_NOT_EXIST:
      message = OriginData.SysTexts["BACKUP_DATA_NOT_EXIST"];
      break;

    case ERROR.WORD_COUNT_FALSE:
      message = OriginData.SysTexts["BACKUP_WORD_COUNT_FALSE"];
      break;
    }

    // cb runs after the box is dismissed; a null cb is allowed.
    MessageBox.PlayDialogOK(message, ()=>cb?.Invoke());
  }

  void CheckUserExist(string takeover_id, string pass, System.Action success_cb, System.Action failed_cb)
  {
    //  ユーザー存在チェック
    BaseAPI.AddQueue(() => WebAPI.ChangeLog.check(takeover_id, pass, () => {
      // The server's SUCCESS integer is read directly as an ERROR; for example, -2 shows the
      // data-not-exist text.
      ERROR err = (ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
      if (err == ERROR.SUCCESS)
      {
	// エラーなし
	mUserID   = BaseAPI.getString(BaseAPI.DATA.HASH);
	// On success, both the user id (the hash) and the nickname are stored before success_cb runs.
	mUserName = BaseAPI.getString(BaseAPI.DATA.NICKNAME);
	success_cb?.Invoke();
      }else{
	// エラーあり
	mState=STATE.NONE;
	// The flow is parked in NONE so no panel reacts while the error box is open; failed_cb must
	// set the next state.
	OpenErrorMsg(err, failed_cb);	
      }
    }, null));
  }

  #endregion
}
