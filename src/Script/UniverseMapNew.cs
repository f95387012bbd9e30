/*
 * Shows a notice that an area has opened on the universe map. Start loads a notice AE and a face
 * AE in the background and puts the area's name into the notice. Update then steps SET, VOICE,
 * ROLL, LOOP, END, DEL, at most one step per frame. Along the way it plays the in, loop and out
 * sections, speaks a system voice whose text fills the notice, and turns the map toward the area.
 * It finishes after deleting both AEs, and a tap during LOOP skips the rest of the voice wait.
 */
using System;
using Garrimex;
using Touch = Garrimex.Touch;
using UnityEngine;

namespace Script
{
	//========================================//
	// UniverseMapNew                         //
	//========================================//
	public class UniverseMapNew : ScriptCommand
	{
		//----------------------------------------//
		// 定数・ステータス                       //
		//----------------------------------------//
		private enum STATUS
		{
			SET,			// 文字列の設定
			ROLL,			// 文字の表示と、キャラクタウインドウのロール
			VOICE,			// ボイスの再生
			LOOP,			// ボイスが終了するのを待つ
			END,			// ロールを閉じる
			DEL,			// 終了
		}
		//----------------------------------------//
		// 変数                                   //
		//----------------------------------------//
		private STATUS Status;
		private string area_id;
		private string voice_id;

		/// <summary>
		/// Counted down in ROLL. Start sets it to 0, so the first ROLL frame already drops to or
		/// below 0 and moves on.
		/// </summary>
		private float interval_;
		private AePlayer AeBase;
		private AePlayer AeChara;
		
		//----------------------------------------//
		// コンストラクタ                         //
		//----------------------------------------//
		public UniverseMapNew()
		{
		}

		//----------------------------------------//
		// スタートメソッド(初期化用)             //
		//----------------------------------------//
		public override void Start(ScriptPlayer scr)
		{

			area_id = scr.GetString();
			voice_id = scr.GetString();

			Loader.AePlayer.CreateAsync("Ae/UniverseMapNotice", "Atlas/UniverseMap",
				(AePlayer ae) => 
				{
					// Runs when the load completes. The player is stored only after its area text
					// has been set from OriginData.
					DataMissionArea area = OriginData.Areas[area_id];
					ae["OpenAreaText"].String = area.Name;
					this.AeBase = ae;
				});

			Loader.AePlayer.CreateAsync("Ae/GirlsComBL/SUBCAPTAIN_COM_BTL_ATTACK_FACE", 
				"Atlas/GirlsComBL/SUBCAPTAIN", (AePlayer ap) =>
				{
					AeChara = ap;
				});
			
			Status = STATUS.SET;

			interval_ = 0.0f;
		}
		
		//----------------------------------------//
		// アップデートメソッド                   //
		//----------------------------------------//
		public override bool Update(ScriptPlayer scr)
		{
			// Both AEs load asynchronously, so nothing runs while the loader is busy. SET relies
			// on AeBase and AeChara having been assigned by the time it runs.
			if (BaseLoader.IsBusy) return false;

			if (Status != STATUS.SET)
			{
				// From VOICE onward the notice is drawn every frame on the FRONT layer, and the
				// layer is set back to MAIN afterwards.
				Graphic.SetLayer( Layer.FRONT );
				AeBase.Disp();
				Graphic.SetLayer( Layer.MAIN );
			}
			// Touch is enabled only around this full-screen edge check. A tap during LOOP
			// therefore plays "out" and ends the notice without waiting for the voice.
			Touch.Enable = true;
			if (Status == STATUS.LOOP && Touch.CheckEdge( 0, 0, 1920.0f, 1080.0f , 0))
			{
				AeBase.Play("out");
				Status = STATUS.END;
			}
			Touch.Enable = false;

			switch( Status)
			{
				case STATUS.SET:
					AeChara.Loop = false;
					AeChara.Play();
					AeBase["ViceCaptainImage"] = new AeLayerAe(AeChara);
					AeBase.Loop = false;
					AeBase.Play("in");
					Status = STATUS.VOICE;
					break;

				case STATUS.VOICE:
					if (AeBase.EndFrame)
					{
						// PlaySysVoice's return value becomes the notice text. The same index 0 is
						// what LOOP later passes to VoicePlayer.Active.
						AeBase["NoticeText"].String = SoundUtil.PlaySysVoice(voice_id, 0);
						AeBase.Play("loop");
						// ROLL runs after VOICE even though it is declared earlier. The order
						// comes from these assignments, not from the enum.
						Status = STATUS.ROLL;
					}
					break;

				case STATUS.ROLL:
					interval_ -= UnityEngine.Time.deltaTime;
					if (interval_ <= 0.0f)
					{
						if (UniverseMap.Instance != null)
						{
							UniverseMap.Instance.SetNoticeActive(true);
							UniverseMap.Instance.LookAtArea(area_id);
						}
						Status = STATUS.LOOP;
					}
					break;

				case STATUS.LOOP:
					if (!VoicePlayer.Active(0))
					{
						AeBase.Play("out");
						Status = STATUS.END;
					}
					break;

				case STATUS.END:
					if (AeBase.EndFrame)
					{
						AeBase.Stop();
						if (UniverseMap.Instance != null)
						{
							UniverseMap.Instance.SetNoticeActive(false);
						}
						Status = STATUS.DEL;
					}
					break;

				case STATUS.DEL:
					if (AeBase != null)
					{
						AeBase.Delete();
						AeBase = null;
					}
					if (AeChara != null)
					{
						AeChara.Delete();
						AeChara = null;
					}
					return true;
			}
			return false;
		}
	}
}
