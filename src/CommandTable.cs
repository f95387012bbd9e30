/*
 * Holds the fixed list of script commands the script system can run, with one shared instance per
 * command class, grouped by area: basic flow, fades, loading, layers and graphics, sound,
 * characters, backgrounds, touch, battle, maps and the tutorial steps. Each entry is a
 * ScriptCommand whose Start reads its parameters from the ScriptPlayer and whose Update is called
 * until it returns true. Every instance is built once in the static initializer and then reused.
 * So fields that a command writes in Start keep their values from one use of that command to the
 * next.
 */
using Script;

/// <summary>
/// No entry carries its own number, so each command's index is simply its position in this array.
/// Inserting, removing or reordering a line shifts the index of every entry after it, so any
/// numbering that maps to these positions must be kept in step. The field is static readonly, which
/// stops the array reference from being replaced but not its slots from being written. Mission-map
/// commands sit in two places: MissionMapWaitState and MissionMapBaseWaitRoom near the battle
/// group, and the Tutorial MissionMap commands further down.
/// </summary>
public static class CommandTable
{
	//----------------------------------------//
	// コマンドテーブル                       //
	//----------------------------------------//
	public static readonly ScriptCommand[] Command =
	{
		// 基本コマンド
		new End(),
		new Jump(),
		new Print(),
		new Wait(),

		// FadeInOut系コマンド
		new FadeIn(),
		new FadeOut(),
		new FadeWait(),

		// ロード系コマンド
		new LoadScene(),
		new WaitScene(),
		new LoadWait(),
		new LoadClean(),

		// ローダースクリーン系コマンド
		new LoaderScreenOn(),
		new LoaderScreenOff(),
		new LoaderScreenTipsSet(),

		// リソース系コマンド
		new ResourcesDelete(),

		// フラグ系コマンド
		new FlagSetEnable(),
		new FlagIsEnable(),
		new FlagSetComplete(),
		new FlagIsComplete(),

		// グラフィック系コマンド(Atlas系)
		new AtlasLoad(),
		new AtlasClear(),

		// グラフィック系コマンド(AePlayer系)
		new AeLoad(),
		new AePlay(),
		new AeStop(),
		new AeWait(),
		new AeTapWait(),
		new AeClear(),

		// グラフィック系コマンド(ScriptLayer系)
		new SetLayer(),
		new LayerCreate(),
		new LayerClear(),
		new LayerStart(),
		new LayerStop(),
		new LayerMove(),
		new LayerSetAe(),

		// API系コマンド
		new MainMenuEnable(),
		new MainMenuEnableTap(),
		new BaseApiWait(),

		// バナーテクスチャ系コマンド
		new BannerTextureWait(),

		// ストーリーボード系コマンド(テスト用)
		new StoryBoardInit(),
		new StoryBoardMes(),
		new StoryBoardWait(),
		new StoryBoardClear(),

		// トークビューアー系コマンド
		new TalkSet(),
		new TalkClear(),

		// システムメッセージ系コマンド
		new SysMesSet(),
		new SysMesClear(),

		// キー入力系コマンド
		new KeyWait(),

		// サウンド系コマンド
		new BgmPlay(),
		new BgmStop(),
		new SePlay(),
		new SeStop(),
		new VoicePlay(),
		new VoiceStop(),

		// キャラクター系コマンド
		new CharLoad(),
		new CharLipLoad(),
		new CharDelete(),
		new CharDisp(),
		new CharHide(),
		new CharPos(),
		new CharFadeIn(),
		new CharFadeOut(),
		new CharFadeWait(),

		// 背景系コマンド
		new BgLoad(),
		new BgDelete(),
		new BgDisp(),
		new BgHide(),
		new BgPos(),
		new BgFadeIn(),
		new BgFadeOut(),
		new BgFadeWait(),

		// 選択肢系コマンド
		new ChoicesInit(),
		new ChoicesSet(),
		new ChoicesWait(),

		// タッチ系コマンド
		new ButtonPush(),
		new ButtonTap(),
		new ButtonEdge(),
		new ButtonLongTap(),
		new ButtonFlick(),
		new ButtonDelete(),
		new ButtonSpWeapon(),
		new ButtonUniverseMap(),
		new TouchOff(),
		new TouchOn(),
		new TouchEnable(),
		new EventSkip(),

		// メッセージボックス系コマンド
		new MesBoxOk(),
		new MesBoxYesNo(),
		new MesBoxDispWait(),
		new MesBoxTapEnable(),

		// カットイン系コマンド
		new CutInCharaSet(),
		new CutInCharaClr(),
		new CutInCharaDel(),
		new CutInTelopSet(),
		new CutInTelopClr(),
		new CutInTelopDel(),

		// バトル系コマンド
		new BattleStart(),
		new BattleEnd(),
		new BattleWait(),
		new BattlePause(),
		new BattleResume(),
		new BattleStageCheck(),
		new BattleGirlsIcon(),

		// ミッションマップ系コマンド
		new MissionMapWaitState(),
		new MissionMapBaseWaitRoom(),

		// 宇宙系コマンド
		new UniverseMapNew(),
		new UniverseMapListCheck(),
		new UniverseMapEventCheck(),
		new UniverseMapAreaCheck(),

		// ユーザーフラグ系コマンド
		new UserFlagIsCheck(),

		// 女の子用コマンド
		new TopGirlsDisp(),

		// お知らせ用コマンド
		new InformationDisp(),

		// キャラクタイベント系
		new CharEventEnd(),

		// クレーンコントロールセンター系
		new CCC_ChangeRoom(),

		// 料理（食器シュレッダー）系
		new CookingRecipeCheck(),

		// 編成画面系
		new TeamUnitListStepWait(),

		// 観測所系
		new ObservationDockCheck(),

		// システムイベント系
		new SystemEventCheck(),

		// クエスト時のスクロール制御系
		new QuestScrollEnable(),

		// ミッションマップ系
		new TutorialMissionMapWait(),			// ミッションマップ状態待ち
		new TutorialMissionMapPause(),			// ミッションマップ状態停止
		new TutorialMissionMapResume(),			// ミッションマップ状態再開
		
		// 出撃、戦闘系
		new TutorialBattleStart(),				// バトル開始
		new TutorialBattleWait(),				// api_maisudataにより次のバトルstage_noを貰うので、ここで待つ
		new TutorialBattlePause(),
		new TutorialBattleResume(),
		new TutorialBattleWeaponStart(),
		new TutorialBattleWeaponEnd(),
		new TutorialBattleWaitCinema(),
		new TutorialSortieWait(),				// ApiWait, senddata強制画面遷移API待ち
		new TutorialGachaWait(),				// ApiWait, straight_scp強制画面遷移API待ち
		
		// 観測所
		new TutorialObservationCheck(),			// 観測所フラグチェック
		new TutorialObsTapHurryUp(),			// 観測所タップ待ち

		// 編成、整備系
		new TutorialTeamWait(),					// ApiWait, casl強制画面遷移API待ち
		new TutorialTeamSetUpCheck(),			// 編成画面状態チェック
		new TutorialTeamStatusDisp(),			// 編成画面でのステータス表示/非表示
		
		//==========================
		// 開発・画面系
		new TutorialFactoryWait(),				// ApiWait, robot_slot_set
		new TutorialFactoryArmsBuildCheck(),	// arms_build_indexのマスク表示
		new TutorialFactoryRobotDamage(),		// ロボのダメージ
		new TutorialSubWeaponCreate(),			// サブ武器作成
		new TutorialFactoryRepiarWait(),		// ApiWait, repair_dockベースAPI待ち
		new TutorialFactoryRepiarDockCheck(),	// repair_dock_kind, 種類で制御
		new TutorialFactoryRepiarTapHurryUp(),	// テーブルの開発ドック、タップ待ち
		//==========================
		
		// チュートリアル専用
		new TutorialSterEnergyDown(),			// ハードコードによるやる気不足
		new TutorialDummyItemSet(),				// ハードコードによるダミーアイテム代入
		new TutorialGetItem(),
		
		new TutorialEnd(),						// チュートリアル終了
	};
}
