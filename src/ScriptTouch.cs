/*
 * Provides tutorial input gates over the engine's touch system. A Touch object, held in the static
 * touch field, registers a task whose Update either copies its Enable flag onto the global touch
 * and message-box tap switches (type NONE), or, for a requested gesture type, briefly enables
 * global touch to test for that gesture over the full 1920x1080 area and raises Ok. A Button loads
 * and plays an animation, waits for a gesture on one named part of it, and exposes the result
 * through its flags. Both turn global input off while active and turn it back on in their Delete
 * methods, which also unregister their tasks.
 */
using Garrimex;
using UnityEngine;

public class ScriptTouch
{
  public class Touch
  {
    public enum TYPE
    {
      NONE,
      TAP,
      PUSH,
      EDGE,
      FLICK,
      LONGTAP,
    }

    Task task;

    public Touch()
    {
      Enable = false;
      // On a fresh object task is null, so this registers Update as a task at USER_PUSH_MASK
      // priority; Delete is what clears it.
      if( this.task == null ) this.task = new Task( this.Update, Priority.USER_PUSH_MASK );
    }

    //----------------------------------------------------------------
    public bool Enable { get; set; }
    /// <summary>
    /// Ok is reset at the start of every Update, so a detected gesture shows only until the task's
    /// next run.
    /// </summary>
    public bool Ok { get; private set; }
    public TYPE Type { get; set; }

    //--------------------------------------------------------------
    void Update()
    {
      //----
      this.Ok = false;

      //----
      switch( this.Type )
      {
        case TYPE.NONE:
          // In NONE mode the object acts as a switch: on each run the value of Enable is pushed
          // onto global touch, all three message-box tap flags and, when a quest exists, its
          // tutorial scrolling.
          Garrimex.Touch.Enable          = this.Enable ? true : false;
          MessageBox.TapOkEnable  = this.Enable ? true : false;
          MessageBox.TapYesEnable = this.Enable ? true : false;
          MessageBox.TapNoEnable  = this.Enable ? true : false;
          if( Quest.Instance != null ) Quest.Instance.SetScrollEnableTutorial( this.Enable ? true : false );
          break;

        case TYPE.TAP:
          Garrimex.Touch.Enable = true;
          // Gesture modes turn global touch on only around their own check and off again right
          // after it; on success Type falls back to NONE, which from the next run reapplies the
          // Enable flag.
          if( Garrimex.Touch.CheckTap( 0, 0, 1920, 1080, 0 ) )
          {
            this.Ok   = true;
            this.Type = TYPE.NONE;
          }
          Garrimex.Touch.Enable = false;
          break;

        case TYPE.EDGE:
          Garrimex.Touch.Enable = true;
          if( Garrimex.Touch.CheckEdge( 0, 0, 1920, 1080, 0 ) )
          {
            this.Ok   = true;
            this.Type = TYPE.NONE;
          }
          Garrimex.Touch.Enable = false;
          break;

        case TYPE.PUSH:
          Garrimex.Touch.Enable = true;
          if( Garrimex.Touch.CheckPush( 0, 0, 1920, 1080, 0 ) )
          {
            this.Ok   = true;
            this.Type = TYPE.NONE;
          }
          Garrimex.Touch.Enable = false;
          break;

        case TYPE.FLICK:
          Garrimex.Touch.Enable = true;
          if( Garrimex.Touch.CheckFlick( 0, 0, 1920, 1080, 0 ) )
          {
            this.Ok   = true;
            this.Type = TYPE.NONE;
          }
          Garrimex.Touch.Enable = false;
          break;

        case TYPE.LONGTAP:
          Garrimex.Touch.Enable = true;
          if( Garrimex.Touch.LongTap( 0 ) )
          {
            this.Ok   = true;
            this.Type = TYPE.NONE;
          }
          Garrimex.Touch.Enable = false;
          break;
      }
    }

    //----------------------------------------------------------------
    public void Delete()
    {
      // Delete turns every switch back on whatever Enable holds, then unregisters the task so
      // Update no longer runs.
      Garrimex.Touch.Enable            = true;
      MessageBox.TapOkEnable  = true;
      MessageBox.TapYesEnable = true;
      MessageBox.TapNoEnable  = true;
      if( Quest.Instance != null ) Quest.Instance.SetScrollEnableTutorial( true );
      if( this.task != null ) { this.task.Clear(); this.task = null; }
    }
  }

  //----------------------------------------------------------------
  public static Touch touch;
  /// <summary>
  /// Each construction puts a new Touch into the shared static field; ScriptTouch.Delete is what
  /// clears the held one's task.
  /// </summary>
  public ScriptTouch()
  {
    touch = new Touch();
  }

  //----------------------------------------------------------------
  public class Button
  {
    public enum TYPE
    {
      TAP,
      PUSH,
      EDGE,
      LONG_TAP,
      FLICK,
    }

    /// <summary>
    /// SET waits until the animation has loaded and starts it; UPDATE polls for the gesture.
    /// </summary>
    private enum STATE
    {
      SET,
      UPDATE,
    }

    //----
    STATE       state_;
    TYPE        type_;
    Garrimex.AePlayer Ae;
    Garrimex.Task task_update_;
    Garrimex.Task task_disp_;
    string TapName;

    //----------------------------------------------------------------
    public Button( string ae_name, string atlas_name, TYPE type = TYPE.PUSH, string tap_name = "TapGuide" )
    {
      //----
      Garrimex.Touch.Enable          = false;
      MessageBox.TapOkEnable  = false;
      MessageBox.TapYesEnable = false;
      MessageBox.TapNoEnable  = false;

      //----
      this.Flick   = this.Edge = this.Push = this.LongTap = this.Tap = false;
      this.type_   = type;
      this.state_  = STATE.SET;
      this.TapName = tap_name;

      //----
      BaseLoader.EnableGauge = false;
      // CreateAsync reports back later through the callback, so Ae stays null until then; the SET
      // state in Update checks both BaseLoader.IsBusy and Ae before playing.
      Loader.AePlayer.CreateAsync( ae_name, atlas_name, ( ae ) =>
        {
          this.Ae = ae;
        }
      );
      // Update polls input at USER_PUSH_MASK priority and Disp draws at USER_TUTORIAL_GUIDE
      // priority, as two separate tasks.
      if( this.task_update_ == null ) this.task_update_ = new Garrimex.Task( this.Update, Garrimex.Priority.USER_PUSH_MASK );
      if( this.task_disp_   == null ) this.task_disp_   = new Garrimex.Task( this.Disp  , Garrimex.Priority.USER_TUTORIAL_GUIDE );
      // This keeps the shared Touch in NONE mode holding global input off while the button is in
      // use; ScriptTouch.touch must already exist here.
      ScriptTouch.touch.Enable = false;
    }

    //----------------------------------------------------------------
    public bool Tap      { get; private set; }
    /// <summary>
    /// Each flag turns true once its gesture is seen and is not reset anywhere in this class.
    /// </summary>
    public bool Push     { get; private set; }
    public bool Edge     { get; private set; }
    public bool LongTap  { get; private set; }
    public bool Flick    { get; private set; }

    //----------------------------------------------------------------
    public void Delete()
    {
      //----
      Garrimex.Touch.Enable             = true;
      MessageBox.TapOkEnable  = true;
      MessageBox.TapYesEnable = true;
      MessageBox.TapNoEnable  = true;

      //----
      if( this.task_update_ != null ) { this.task_update_.Clear(); this.task_update_ = null; }
      if( this.task_disp_   != null ) { this.task_disp_.Clear();   this.task_disp_   = null; }
      // Releasing the animation also makes Disp draw nothing; global touch and message-box taps
      // come back on, but ScriptTouch.touch.Enable is left as it is.
      if( this.Ae           != null ) { this.Ae.Delete(); this.Ae = null; }
    }

    //--------------------------------------------------------------
    void Update()
    {
      //----
      switch( this.state_ )
      {
        //----
        case STATE.SET:
          {
            // While the loader is busy the state stays SET; once the animation exists it is played
            // once and the state moves to UPDATE.
            if( BaseLoader.IsBusy ) break;
            if( this.Ae != null )
            {
              this.Ae.Play();
              this.state_ = STATE.UPDATE;
            }
            break;
          }

        //----
        case STATE.UPDATE:
          {
            Garrimex.Touch.Enable = true;
            switch( this.type_ )
            {
              case TYPE.TAP:
                // The element named TapName (by default "TapGuide") inside the animation reports
                // whether the gesture happened.
                if( this.Ae[this.TapName].Tap )
                {
                  this.Tap = true;
                  this.Delete();
                  return;
                }
                break;

              case TYPE.PUSH:
                // PUSH is the only type that doesn't call Delete: the button keeps running with
                // Push true, and the return skips the final disable, so global touch stays on.
                if( this.Ae[this.TapName].Push )
                {
                  this.Push = true;
                  return;
                }
                break;

              case TYPE.EDGE:
                if( this.Ae[this.TapName].Edge )
                {
                  this.Edge = true;
                  this.Delete();
                  return;
                }
                break;

              case TYPE.LONG_TAP:
                if( this.Ae[this.TapName].LongTap )
                {
                  this.LongTap = true;
                  this.Delete();
                  return;
                }
                break;

              case TYPE.FLICK:
                if( this.Ae[this.TapName].Flick )
                {
                  this.Flick = true;
                  this.Delete();
                  return;
                }
                break;
            }
            break;
          }
      }
      // On the normal path global touch was on only for the check above and is turned off again
      // here.
      Garrimex.Touch.Enable = false;
    }

    //--------------------------------------------------------------
    void Disp()
    {
      if( this.Ae != null )
      {
        // Draws on the front layer, then restores MAIN so later drawing is unaffected.
        Garrimex.Graphic.SetLayer( Garrimex.Layer.FRONT );
        this.Ae.Disp();
        Garrimex.Graphic.SetLayer( Garrimex.Layer.MAIN );
      }
    }
  }

  //----------------------------------------------------------------
  public static Button Btn = null;
  /// <summary>
  /// Both statics are deleted and nulled, each behind a null check, so a repeated call does
  /// nothing.
  /// </summary>
  public void Delete()
  {
    //----
    if( touch != null ) { touch.Delete();  touch  = null; }
    if( Btn   != null ) { Btn.Delete();   Btn    = null; }
  }
}
