/*
 * Manages the assets a script scene uses: atlases, animation players, a staggered storyboard, a
 * choice menu, character and telop cut-ins, a skip button and lip sync. Clean and Delete release
 * them all. Each nested helper queues its loads through Loader CreateAsync calls, and the
 * callbacks fill player fields later, so those fields stay null until loading completes. Most
 * helpers register a Garrimex.Task that runs a small per-frame state machine, and several of them
 * wait while BaseLoader.IsBusy before touching a player. Callers steer the helpers through flags
 * such as EndFlag, Skip or AeState. The helpers report back through End, PlayFlag, IsEnd or Check.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScriptResources
{
	/// <summary>
	/// Load sets Name at once, but Value stays null until the asynchronous load calls back. If
	/// Delete runs before that callback, Value is not deleted, but the loader entry under Name is
	/// still cleared.
	/// </summary>
	public class Atlas
	{
		public string Name { get; private set; }
		public Garrimex.Atlas Value { get; private set; }

		public Atlas()
		{
			Name = null;
		}

		public void Delete()
		{
			if (Value != null)
			{
				Value.Delete();
			}

			if (Name != null)
			{
				Loader.Atlas.Clear(Name);
				Name = null;
			}
		}

		public void Load(string atlas_name)
		{
			Name = atlas_name;
			Loader.Atlas.CreateAsync(atlas_name,
				(Garrimex.Atlas atlas) => {
					Value = atlas;
				},
				true
			);
		}
	}

	/// <summary>
	/// Ae stays null until the load callback runs, and until then Play and Stop return without
	/// doing anything.
	/// </summary>
	public class AePlayer
	{
		public string Name { get; private set; }
		public Garrimex.AePlayer Ae { get; private set; }

		/// <summary>
		/// While no player is loaded, this reports true, so an unloaded player counts as ended.
		/// </summary>
		public bool IsEnd { get { if (Ae != null) return Ae.EndFrame; else return true; } }
		public AePlayer()
		{
			Name = string.Empty;
			Ae = null;
		}

		public void Delete()
		{
			// The loader entry under Name is cleared only when a player was loaded. A Delete
			// before the callback leaves both Name and the entry in place.
			if (Ae != null)
			{
				Loader.AeBinary.Clear(Name);
				Name = null;

				Ae.Delete();
				Ae = null;
			}
		}

		public void Load(string ae_name, string atlas_name)
		{
			Name = ae_name;

			Loader.AePlayer.CreateAsync(ae_name, atlas_name,
				(Garrimex.AePlayer ae) => {
					Ae = ae;
				}
			);
		}

		public void Play(int x, int y, int loop)
		{
			if (Ae == null)
			{
				return;
			}

			// The loop value selects the mode: 0 loops without end and 1 plays once. Any other
			// value, including a negative one, goes to LoopCount and leaves Loop unchanged; for
			// example, 3 sets LoopCount to 3.
			if (loop == 0)
			{
				Ae.Loop = true;
			}
			else if (loop == 1)
			{
				Ae.Loop = false;
			}
			else
			{
				Ae.LoopCount = loop;
			}

			Ae.AutoPlay = true;

			Ae.X = (float)x;
			Ae.Y = (float)y;

			Ae.Play(Garrimex.Priority.SYSTEM_AE_DISP);
		}

		/// <summary>
		/// Works like the other Play, except that playback starts from the given marker.
		/// </summary>
		public void Play(string marker, int x, int y, int loop)
		{
			if (Ae == null)
			{
				return;
			}

			if (loop == 0)
			{
				Ae.Loop = true;
			}
			else if (loop == 1)
			{
				Ae.Loop = false;
			}
			else
			{
				Ae.LoopCount = loop;
			}

			Ae.AutoPlay = true;

			Ae.X = (float)x;
			Ae.Y = (float)y;

			Ae.Play(Garrimex.Priority.SYSTEM_AE_DISP, marker);
		}

		public void Stop()
		{
			if (Ae == null)
			{
				return;
			}

			Ae.Stop();
		}
	}

	/// <summary>
	/// Plays up to ten copies of one animation as a staggered cascade. A slot starts once the
	/// caller has set its AeState flag and the slot before it is idle or has reached frame 70. The
	/// storyboard deletes itself once no slot is active or Skip is set.
	/// </summary>
	public class Storyboard
	{
		const int FrameTime = 70;
		const int disp_max = 10;

		public Garrimex.AePlayer[] AeList { get; private set; }
		public bool[] AeState { get; private set; }
		public bool Skip { get; set; }
		public int TextId { get; set; }

        /// <summary>
        /// disp_id is the next slot to start, and check_id is the slot before it, which it waits
        /// on.
        /// </summary>
        private int disp_id;
        private int check_id;

        Garrimex.Task task;

		/// <summary>
		/// All ten players are requested at once and every flag starts false. The task starts
		/// straight away, but Update returns while the loader is busy.
		/// </summary>
		public Storyboard(string ae_name, string atlas_name)
		{
			this.AeList = new Garrimex.AePlayer[disp_max];
			this.AeState = new bool[disp_max];
			for (int i = 0; i < disp_max; ++i)
			{
				// Copying the index means each callback writes its own slot rather than the final
				// value of i.
				int local_i = i;
				Loader.AePlayer.CreateAsync(ae_name, atlas_name,
					(Garrimex.AePlayer ae) => {
						AeList[local_i] = ae;
					}
				);

				this.AeState[i] = false;
			}
			check_id = 0;
			disp_id = 0;
			TextId = 0;
			Skip = false;
			task = new Garrimex.Task(Update, Garrimex.Priority.USER_SCENE_MAIN);
		}

		public void Delete()
		{
			if (task != null)
			{
				task.Clear();
				task = null;
			}

			for (int i = 0; i < AeList.Length; ++i)
			{
				AeState[i] = false;
				if (AeList[i] != null)
				{
					AeList[i].Delete();
					AeList[i] = null;
				}
			}
		}

		private void Update()
		{
			if (BaseLoader.IsBusy) {
				return;
			}
			// A slot can be started only if the caller has flagged it and it is not already
			// playing.
			if (AeState[disp_id] && !AeList[disp_id].Active)
			{
				// Slot 0 waits on slot 9, the last of the ten, so the cascade wraps around the
				// array.
				if (disp_id == 0)
				{
					check_id = 9;
				}
				// The slot starts when the previous slot is idle or has played at least FrameTime
				// frames. For example, with slot 4 flagged and slot 3 at frame 70, slot 4 starts
				// and the ids move to 5 and 4. Otherwise neither id moves and the same check
				// repeats on the next frame.
				if (!AeList[check_id].Active)
				{
					AeList[disp_id].Play(Garrimex.Priority.SYSTEM_AE_DISP);
					check_id++;
					disp_id++;
				}
				else if (AeList[check_id].Frame >= FrameTime)
				{
					AeList[disp_id].Play(Garrimex.Priority.SYSTEM_AE_DISP);
					check_id++;
					disp_id++;
				}
				// Both ids wrap at disp_max, so once slot 9 starts, slot 0 is checked next against
				// slot 9.
				if (check_id >= disp_max)
				{
					check_id = 0;
				}

				if (disp_id >= disp_max)
				{
					disp_id = 0;
				}
			}

			// End stays true only if no slot reports Active during this pass.
			bool End = true;
			for (int i = 0; i < disp_max; ++i)
			{
				if (AeList[i].Active)
				{
					End = false;
					// A slot that reaches its end frame is stopped and unflagged, so it must be
					// flagged again before it can restart.
					if (AeList[i].EndFrame)
					{
						AeState[i] = false;
						AeList[i].Stop();
					}
					// While Touch.CheckPush returns true for the 1920 by 1080 rectangle, each
					// active slot moves one extra frame per update.
					if (Garrimex.Touch.CheckPush(0, 0, 1920, 1080, 0))
					{
						AeList[i].Frame += 1;
					}
				}
			}

			// Delete clears the task, so this is the last Update that runs.
			if( End || Skip )
				Delete();
		}
	}

	/// <summary>
	/// Shows one to four tappable choices, each row backed by three players: an idle choice, a
	/// chosen animation and a dismiss animation. Update steps through SET, CHECK, DECIDE and END
	/// once. It then deletes itself and sets End.
	/// </summary>
	public class ChoicesBase
	{
        private enum STATUS
        {
            SET,
            CHECK,
            DECIDE,
            END,
        }
        private STATUS status_;

        public Garrimex.AePlayer[] AeSelectList { get; private set; }
        public Garrimex.AePlayer[] AeDecideList { get; private set; }
        public Garrimex.AePlayer[] AeOutList { get; private set; }
        public int Choices { get; private set; }
        public bool End { get; private set; }
        public int Id { get; set; }
		public int[] Label { get; set; }

        private int disp_num_;
        /// <summary>
        /// This holds the Y of the top row, indexed by the choice count minus one, and each further
        /// row sits 180 lower. For three choices the rows are at 180, 0 and -180.
        /// </summary>
        private int[] pos = { 0,100,180,260 };

        Garrimex.Task task_;
        private int pos_y_;

        public ChoicesBase(int num)
        {
            // An out-of-range count returns before any array or task is created. The object then
            // never updates, and Delete finds nothing to release.
            if (num <= 0 || num > pos.Length)
            {
                return;
            }
            disp_num_ = num;
            Label = new int[disp_num_];
            AeDecideList = new Garrimex.AePlayer[disp_num_];
            AeSelectList = new Garrimex.AePlayer[disp_num_];
            AeOutList = new Garrimex.AePlayer[disp_num_];
            for (int i = 0; i < disp_num_; ++i)
            {
                // The three players of a row share the message window atlas, and local_i binds
                // each callback to its own row.
                int local_i = i;
                Loader.AePlayer.CreateAsync(
                    "Ae/Choices",
                    "Atlas/MessageWindow",
                    (Garrimex.AePlayer ae) => { AeSelectList[local_i] = ae; }
                );
                Loader.AePlayer.CreateAsync(
                    "Ae/ChoicesOut",
                    "Atlas/MessageWindow",
                    (Garrimex.AePlayer ae) => { AeOutList[local_i] = ae; }
                );
                Loader.AePlayer.CreateAsync(
                    "Ae/ChoicesSelect",
                    "Atlas/MessageWindow",
                    (Garrimex.AePlayer ae) => { AeDecideList[local_i] = ae; }
                );
            }
            this.Id = 0;
            this.Choices = 0;
            this.End = false;
            this.status_ = STATUS.SET;
            task_ = new Garrimex.Task(Update, Garrimex.Priority.SYSTEM_AE_DISP);
        }

        private void Update()
        {
            // 一番前に座標指定して表示
            if (status_ >= STATUS.CHECK)
            {
                // From CHECK onward, every loaded player of every row is drawn on the front layer
                // each frame and the layer is then set back to MAIN. The check relies on the enum
                // order SET, CHECK, DECIDE, END.
                Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
                for (int i = 0; i < disp_num_; ++i)
                {
                    if (AeSelectList[i] != null)
                    {
                        AeSelectList[i].Disp();
                    }
                    if (AeDecideList[i] != null)
                    {
                        AeDecideList[i].Disp();
                    }
                    if (AeOutList[i] != null)
                    {
                        AeOutList[i].Disp();
                    }
                }
                Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            }

            switch (status_)
            {
                // 表示準備
                case STATUS.SET:
                    // No player is read until every queued load has finished, because the arrays
                    // fill only through the load callbacks.
                    if (BaseLoader.IsBusy)
                        break;
                    // 座標指定
                    pos_y_ = pos[disp_num_-1];

                    for (int i = 0; i < disp_num_; ++i)
                    {
                        // 選択肢文字列
                        Garrimex.AeLayer text_select = AeOutList[i]["Text"];

                        // Whatever the idle player's Text layer holds at this point is copied to
                        // the chosen and dismiss players, so all three show the same string.
                        string out_text_str = AeSelectList[i]["Text"].String;
                        AeDecideList[i]["Text"].String = out_text_str;
                        text_select.String = out_text_str;

                        AeSelectList[i].Play();
                        AeSelectList[i].Y = pos_y_;
                        pos_y_ -= 180;
                    }
                    status_ = STATUS.CHECK;
                    break;

                // 決定判定
                case STATUS.CHECK:
                    // Touch is switched on again on every frame of the wait.
                    Garrimex.Touch.Enable = true;
                    for (int i = 0; i < disp_num_; ++i)
                    {
                        // If several rows report a tap in the same frame, the highest index wins,
                        // and the sound plays once for each tapped row.
                        if (AeSelectList[i]["Choices"].Tap)
                        {
                            Choices = i;
                            status_ = STATUS.DECIDE;
                            SePlayer.Play("Se/sysse0002", 128, 1.0f, false);
                        }
                    }
                    break;

                // 決定
                case STATUS.DECIDE:
                    // 座標指定
                    pos_y_ = pos[disp_num_-1];
                    // The rows are laid out again from the same starting Y, so the chosen and
                    // dismiss animations appear where the idle choices were.
                    for (int i = 0; i < disp_num_; ++i)
                    {
                        AeSelectList[i].Stop();
                        if (i == Choices)
                        {
                            AeDecideList[i].Play();
                            AeDecideList[i].Y = pos_y_;
                        }
                        else
                        {
                            AeOutList[i].Play();
                            AeOutList[i].Y = pos_y_;
                        }
                        pos_y_ -= 180;
                    }
                    status_ = STATUS.END;
                    break;

                // 終了
                case STATUS.END:
                    // Only the chosen row's finish ends the menu. Dismiss rows are just stopped
                    // when their own animation ends.
                    for (int i = 0; i < disp_num_; ++i)
                    {
                        if (i == Choices)
                        {
                            if (AeDecideList[i].Active && AeDecideList[i].EndFrame)
                            {
                                AeDecideList[i].Stop();
                                // Delete nulls every row's players, so the rows after this one hit
                                // the null check on AeOutList and are skipped.
                                Delete();
                                End = true;
                            }
                        }
                        else if ( AeOutList[i] != null )
                        {
                            if (AeOutList[i].Active && AeOutList[i].EndFrame)
                            {
                                AeOutList[i].Stop();
                            }
                        }
                    }
                    break;
            }
        }
		
        public void Delete()
        {
            if (task_ != null)
            {
                task_.Clear();
                task_ = null;
            }

            if (AeSelectList != null)
            {
                for (int i = 0; i < AeSelectList.Length; ++i)
                {
                    if (AeSelectList[i] != null)
                    {
                        AeSelectList[i].Delete();
                        AeSelectList[i] = null;
                    }
                }
            }

            if (AeDecideList != null)
            {
                for (int i = 0; i < AeDecideList.Length; ++i)
                {
                    if (AeDecideList[i] != null)
                    {
                        AeDecideList[i].Delete();
                        AeDecideList[i] = null;
                    }
                }
            }

            if (AeOutList != null)
            {
                for (int i = 0; i < AeOutList.Length; ++i)
                {
                    if (AeOutList[i] != null)
                    {
                        AeOutList[i].Delete();
                        AeOutList[i] = null;
                    }
                }
            }
        }
	}

	/// <summary>
	/// Plays a character animation nested inside a frame animation, through in, loop and out
	/// phases. The frame's end frames decide each change of phase.
	/// </summary>
	public class EventCutinChar
	{
		public enum STATUS
		{
			SET = 0,
			IN,
			LOOP,
			END,
		}
		/// <summary>
		/// This array is indexed by lr, so lr must be 0 or 1. The frame uses a fixed atlas, while
		/// the character uses the atlas the caller names.
		/// </summary>
		private string[] base_ae_name = { "Ae/CutIn_Girls", "Ae/CutIn_Enemy" };

		public bool EndFlag { get; set; }
		public bool PlayFlag { get; private set; }

		private Garrimex.Task task;
		public Garrimex.AePlayer AeChar { get; private set; }
		public Garrimex.AePlayer AeBase { get; private set; }
		public STATUS Status { get; set; }

		private string mAtlasName;
		private string mCharaAtlasName;

		public EventCutinChar(string ae_name, string atlas_name, int lr)
		{
			BaseLoader.EnableGauge = false;
			mAtlasName = "Atlas/EventCutIn";
			Loader.AePlayer.CreateAsync(
				base_ae_name[lr],
				mAtlasName,
				(Garrimex.AePlayer ae) => { AeBase = ae;  }
			);
			mCharaAtlasName = atlas_name;
			Loader.AePlayer.CreateAsync(
				ae_name,
				mCharaAtlasName,
				(Garrimex.AePlayer ae) => { AeChar = ae; }
			);

			Status = STATUS.SET;
			EndFlag = false;
			PlayFlag = true;
			task = new Garrimex.Task(Update, Garrimex.Priority.USER_SCENE_MAIN);
		}

		public void Delete(bool loader_clear = false)
		{
			if (task != null)
			{
				task.Clear();
				task = null;
			}
			if (AeBase != null)
			{
				AeBase.Delete();
				AeBase = null;
			}
			if (AeChar != null)
			{
				AeChar.Delete();
				AeChar = null;
			}
			// Atlases are cleared from the loader only when loader_clear is true; the self-delete
			// in Update passes false.
			if (loader_clear)
			{
				Loader.Atlas.Clear(mAtlasName);
				Loader.Atlas.Clear(mCharaAtlasName);
			}
		}

		private void Update()
		{
			if (BaseLoader.IsBusy) {
				return;
			}
			switch (Status)
			{
				case STATUS.SET:
					// The character is attached to the frame's GirlsPos layer, and only the frame
					// is played at SYSTEM_AE_DISP priority.
					AeChar.Loop = false;
					AeChar.Play("in");

					AeBase.Loop = false;
					AeBase["GirlsPos"] = new Garrimex.AeLayerAe(AeChar);
					AeBase.Play(Garrimex.Priority.SYSTEM_AE_DISP, "in");
					Status = STATUS.IN;
					break;
				case STATUS.IN:
					// Phase changes follow AeBase alone, and the character's own end frame is not
					// checked.
					if (AeBase.EndFrame)
					{
						AeChar.Play("loop");
						AeBase.Play(Garrimex.Priority.SYSTEM_AE_DISP, "loop");
						Status = STATUS.LOOP;
					}
					break;
				case STATUS.LOOP:
					// The loop phase lasts until the caller sets EndFlag.
					if (EndFlag)
					{
						AeChar.Play("out");
						AeBase.Play(Garrimex.Priority.SYSTEM_AE_DISP, "out");
						Status = STATUS.END;
					}
					break;
				case STATUS.END:
					if (AeBase.EndFrame)
					{
						// PlayFlag goes false here, before Delete, and is the caller's signal that
						// the cut-in has finished.
						PlayFlag = false;
						AeChar.Stop();
						AeBase.Stop();
						Delete();
					}
					break;
			}
		}
	}

	/// <summary>
	/// Shows one telop animation, optionally with a name, through in, loop and out phases. Text is
	/// written into its SpeechText layer on every loop frame.
	/// </summary>
	public class EventCutinTelop
	{
		public enum STATUS
		{
			SET = 0,
			IN,
			LOOP,
			END,
		}

		public bool EndFlag { get; set; }
		public bool PlayFlag { get; private set; }

		private Garrimex.Task task;
		public Garrimex.AePlayer AeBase { get; set; }
		public string Text { get; set; }

		public STATUS Status { get; private set; }

		private string mName;
		private string mAtlasName;

		public EventCutinTelop(string id, string name = "")
		{
			BaseLoader.EnableGauge = false;
			mAtlasName = "Atlas/EventCutIn";
			Loader.AePlayer.CreateAsync(
				id,
				mAtlasName,
				(Garrimex.AePlayer ae) => { AeBase = ae; }
			);
			Status = STATUS.SET;
			EndFlag = false;
			PlayFlag = true;
			Text = string.Empty;
			mName = name;
			task = new Garrimex.Task(Update, Garrimex.Priority.USER_SCENE_MAIN);
		}

		public void Delete(bool loader_clear = false)
		{
			if (task != null)
			{
				task.Clear();
				task = null;
			}
			if (AeBase != null)
			{
				AeBase.Delete();
				AeBase = null;
			}
			if (loader_clear)
			{
				Loader.Atlas.Clear(mAtlasName);
			}
		}

		private void Update()
		{
			if (BaseLoader.IsBusy) {
				return;
			}
			// Drawing begins on the frame after SET, once the name is set and the in phase is
			// playing.
			if (Status != STATUS.SET)
			{
				Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
				AeBase.Disp();
				Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
			}

			switch (Status)
			{
				case STATUS.SET:
					// An empty name leaves NameText as it was loaded.
					if (mName != string.Empty)
					{
						AeBase["NameText"].String = mName;
					}
					AeBase.Loop = false;
					AeBase.Play("in");
					Status = STATUS.IN;
					break;

				case STATUS.IN:
					if (AeBase.EndFrame)
					{
						AeBase.Play("loop");
						Status = STATUS.LOOP;
					}
					break;

				case STATUS.LOOP:
					// The text is rewritten every frame, so a change to Text shows while the telop
					// is on screen.
					AeBase["SpeechText"].String = this.Text;
					if (EndFlag)
					{
						AeBase.Play("out");
						Status = STATUS.END;
					}
					break;

				case STATUS.END:
					if (AeBase.EndFrame)
					{
						PlayFlag = false;
						AeBase.Stop();
						Delete();
					}
					break;
			}
		}

	}

    /// <summary>
    /// Shows a skip button after Set is called. A tap jumps the running script to JumpLabel and
    /// sets Check, and the button deletes itself on the next Update.
    /// </summary>
    public class ScriptSkip
    {
        private enum STATE
        {
            LOAD,
            MAIN,
            END,
        }
        public bool Check { get; set; }

        public ScriptSkip()
        {
            Check = false;
        }

        private int JumpLabel = -1;

        private STATE State;

        private Garrimex.AePlayer Ae;
		/// <summary>
		/// Each call reloads the button and resets the state. The tasks are created only when
		/// missing, so repeated calls keep one pair of tasks.
		/// </summary>
		public void Set(int label = -1)
        {
            Check = false;
            JumpLabel = label;
            State = STATE.LOAD;

            BaseLoader.EnableGauge = false;
            Loader.AePlayer.CreateAsync(
                "Ae/EventSkip",
                "Atlas/EventCutIn",
                (Garrimex.AePlayer ae) => { Ae = ae; }
            );

            if (task_update == null)
            {
                // Update and drawing run as two separate tasks at different priorities.
                task_update = new Garrimex.Task(Update, Garrimex.Priority.USER_PUSH_MASK);
            }
            if (task_disp == null)
            {
                task_disp = new Garrimex.Task(Disp, Garrimex.Priority.USER_TUTORIAL_GUIDE);
            }

        }

		public void Delete()
		{
            Garrimex.Touch.Enable = true;
            if (Ae != null)
            {
                Ae.Delete();
                Ae = null;
            }
            if (task_update != null)
			{
				task_update.Clear();
				task_update = null;
			}
            if (task_disp != null)
            {
                task_disp.Clear();
                task_disp = null;
            }
		}

        private void Update()
        {
            switch (State)
            {
                case STATE.LOAD:
                    if (BaseLoader.IsBusy) {
                        break;
                    }
                    Ae.Play();
                    State = STATE.MAIN;
                    break;

                case STATE.MAIN:
					// Touch is enabled only around the tap check and disabled again after it;
					// Delete turns it back on.
					Garrimex.Touch.Enable = true;
					if (Ae["SkipBtn"].Tap)
                    {
						SePlayer.Play("Se/sysse0015", 128, 1.0f, false);
						// The jump happens only while a script is playing. In either case the
						// state moves to END and the button is deleted on the next Update.
						if (ScriptManager.IsPlay)
                        {
                            ScriptManager.ScriptPlay(JumpLabel);
                            Check = true;
                        }
                        State = STATE.END;
                    }
                    Garrimex.Touch.Enable = false;
                    break;

                case STATE.END:
                    Delete();
                    break;
            }

        }
        private Garrimex.Task task_update;

        private void Disp()
        {
            // Drawing starts as soon as the load callback sets Ae, even while Update is still in
            // LOAD.
            if (Ae != null)
            {
                Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
                Ae.Disp();
                Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            }
        }
        private Garrimex.Task task_disp;
    }


    /// <summary>
    /// Drives mouth animations on a script layer from the voice volume. Above 0.02 it plays them,
    /// and at or below 0.02 it stops them.
    /// </summary>
    public class ScriptLipSync
    {
        private enum STATUS
        {
            CLOSE,
            OPEN,
        }

        private STATUS status;

        private ScriptLayer layer;

        private string type;

        private Garrimex.Task task;

        private float check_volume = 0.02f;

        public bool Active { get; set; }

        public ScriptLipSync(ScriptLayerGroup Data)
        {
            // Only the first LAYER2 layer is used. If there is none, layer and task stay null and
            // Play and Stop do nothing.
            foreach (ScriptLayer Layer in Data.Layers)
            {
                if (Layer.LayerType == ScriptLayer.Type.LAYER2)
                {
                    Active = false;
                    type = "LipSynch01";
                    status = STATUS.CLOSE;
                    layer = Layer;
                    layer.Stop();
                    task = new Garrimex.Task(Update, Garrimex.Priority.SYSTEM_AE_DISP);
                    break;
                }
            }
        }

        public void Play()
        {
            if (layer != null)
            {
                layer.Start("LipSynch01");
                status = STATUS.OPEN;
                Active = true;
            }
        }
        public void Stop()
        {
            if (layer != null)
            {
                layer.Stop();
                Active = false;
            }
        }

        public void Update()
        {
            if (!Active)
            {
                return;
            }
            // If the layer's type has become NULL, lip sync ends and releases the layer.
            if (layer.LayerType == ScriptLayer.Type.NULL)
            {
                Delete();
                return;
            }
            float volme = VoicePlayer.GetPlayingVolume(0);

            // A quiet voice stops the mouth at once and queues LipSynch03 as the next animation.
            if (volme <= check_volume)
            {
                layer.Stop();
                type = "LipSynch03";
                status = STATUS.CLOSE;
            }

            switch (status)
            {
                // An animation that ends while the voice is still audible is followed by
                // LipSynch02, while Play starts with LipSynch01.
                case STATUS.OPEN:
                    if (layer.EndFrame)
                    {
                        layer.Stop();
                        type = "LipSynch02";
                        status = STATUS.CLOSE;
                    }
                    break;
                case STATUS.CLOSE:
                    // At exactly 0.02 both comparisons hold, so the layer stopped above is
                    // restarted here in the same call. For example, after an animation ends at
                    // volume 0.3, the next Update restarts the layer with LipSynch02.
                    if (volme >= check_volume)
                    {
                        layer.Start(type);
                        status = STATUS.OPEN;
                    }
                    break;
            }
        }

		public void Delete()
		{
			if (task != null)
			{
				task.Clear();
				task = null;
			}
			if (layer != null)
			{
				layer.Clear();
				layer = null;
			}
		}
	}

	public Dictionary<string, Atlas> AtlasList;
	public Dictionary<string, AePlayer> AeList;
	public Storyboard StoryBoard;
	public ChoicesBase Choices;
	/// <summary>
	/// Two cut-in slots; Clean deletes and nulls each one but keeps the array.
	/// </summary>
	public EventCutinChar[] CutinChar;
	public EventCutinTelop CutinTelop;
	public ScriptSkip ScrSkip;
	public Dictionary<string, ScriptLipSync> LipSync;

    public ScriptResources()
	{
		this.AtlasList = new Dictionary<string, Atlas>();
		this.AeList = new Dictionary<string, AePlayer>();
		this.CutinChar = new EventCutinChar[2];
		this.ScrSkip = new ScriptSkip();
		this.LipSync = new Dictionary<string, ScriptLipSync>();
    }

	/// <summary>
	/// After Delete, AeList and AtlasList are null, whereas Clean leaves them empty and usable.
	/// </summary>
	public void Delete()
	{
        Clean();
        AeList = null;
        AtlasList = null;
	}

    public void Clean()
    {
        // AE再生クラス情報削除
        if (AeList != null)
        {
            // Players are deleted before atlases, and each dictionary is emptied so no deleted
            // entry stays reachable by key.
            foreach (AePlayer Item in AeList.Values)
            {
                Item.Delete();
            }
            AeList.Clear();
        }

        // Atlas情報削除
        if (AtlasList != null)
        {
            foreach (Atlas Item in AtlasList.Values)
            {
                Item.Delete();
            }
            AtlasList.Clear();
        }

        // 絵コンテ削除
        if (StoryBoard != null)
        {
            StoryBoard.Delete();
            StoryBoard = null;
        }

        // 選択肢削除
        if( Choices != null )
        {
            Choices.Delete();
            Choices = null;
        }

        // カットインキャラ削除
        if (CutinChar != null)
        {
            for (int i = 0; i < CutinChar.Length; ++i)
            {
                if (CutinChar[i] != null)
                {
                    CutinChar[i].Delete();
                    CutinChar[i] = null;
                }
            }
        }

        // カットテロップ削除
        if (CutinTelop != null)
        {
            CutinTelop.Delete();
            CutinTelop = null;
        }

        // スキップボタン削除
        if (ScrSkip != null)
        {
            // ScrSkip is nulled and not recreated here, so a new ScriptSkip must be assigned
            // before a skip button can be shown after Clean.
            ScrSkip.Delete();
            ScrSkip = null;
        }

        // LipSync削除
        if (LipSync != null)
        {
            // Lip sync entries are deleted and the dictionary is emptied but kept.
            foreach (ScriptLipSync Item in LipSync.Values)
            {
                Item.Delete();
            }
            LipSync.Clear();
        }
    }
}
