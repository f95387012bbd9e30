/*
 * Runs a compiled script on a per-frame task and draws named layer groups on a second task. The
 * constructor loads the script asynchronously into a binary reader, and IsReady becomes true only
 * once that callback has run. Play then reads the label table from the header, seeks to a label
 * and starts both tasks. Update reads command ids from the reader and dispatches them through
 * CommandTable, while commands call back into the Get and Layer methods to read arguments and
 * manage layers. Clear tears everything down, leaving the player with no resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garrimex;

//--------------------------------------------------------------------------
//--------------------------------------------------------------------------
public class ScriptPlayer {
    // 再生一時停止
    public bool Pause = false;

    private Garrimex.BinaryReader scr_bin_;
    private Garrimex.Task task_;
    private Garrimex.Task layertask_;
    private int cmd_ = -1;
    /// <summary>
    /// Byte offsets of labels read from the script header by Play, indexed by label number; Jump
    /// turns a label number into a reader position through this table.
    /// </summary>
    int[] label;
    bool active_;   // true = コマンドが複数処理できる
    bool check_;    // true = 次のコマンドを読む
	//--------------------------------------------------
	ScriptResources scr_res_;
	ScriptTouch touch_;
	Dictionary<string, ScriptLayerGroup> scr_layer_;




    //--------------------------------------------------
    public ScriptPlayer( string name ) {
        // Resources, touch state and the layer dictionary are created only in this constructor, so
        // after Clear sets them to null a new ScriptPlayer is needed.
        if ( null == scr_res_ ) { scr_res_ = new ScriptResources(); }
        if ( null == touch_ ) { touch_ = new ScriptTouch(); }
        LayerCreate();

        Name = name;
        ReturnPos = 0;
        DispLayer = Garrimex.Layer.FRONT;
        BaseLoader.EnableGauge = false;
        // The reader is assigned only when the load callback runs. Until then IsReady is false and
        // Update returns at once, so Play should wait for IsReady because it reads Data directly.
        Loader.Script.CreateAsync( name , data => {
            scr_bin_ = new Garrimex.BinaryReader( data );
        }, false );
    }

    //--------------------------------------------------
    // プロパティ
    //--------------------------------------------------
    public bool IsReady { get { return null != scr_bin_; } }
    public bool IsPlay { get { return null != task_; } }
    /// <summary>
    /// Holds -1 between Play and the first command read, and that value is cast to the enum as is.
    /// </summary>
    public CommandEnum Command { get { return (CommandEnum)cmd_; } }
    public int ReturnPos { get; set; }
    public string Name { get; private set; }
    public Garrimex.BinaryReader Data { get { return scr_bin_; } }
    public ScriptResources Res { get { return scr_res_; } }
    public ScriptTouch Touch { get { return touch_; } }
    public Garrimex.Layer DispLayer { get; set; }

    public int GetInt() { return Data.GetInt(); }
    public float GetFloat() { return Data.GetFloat(); }
    public string GetString() { return Data.GetString(); }

    //--------------------------------------------------
    public void Clear() {
        Name = null;

        // The tasks are cleared first, before the layer dictionary and resources they use are set
        // to null.
        if ( null != layertask_ ) {
           layertask_.Clear();
           layertask_ = null;
        }

        if ( null != task_ ) {
            task_.Clear();
            task_ = null;
        }

        if ( null != scr_bin_ ) { scr_bin_ = null; }

		LayerDelete ();

        if ( null != scr_res_ ) { scr_res_.Delete(); scr_res_ = null; }

        if ( null != touch_ ) { touch_.Delete(); touch_ = null; }
    }
    //--------------------------------------------------
    public void Jump( int pos ) { Data.Pos = label[pos]; }
    //--------------------------------------------------
    public void Play( int pos = 0 ) {
        label = null;

        // The header is an ASCII string that is read and discarded, then an int count n, then n
        // int label offsets. For example, with n = 3 and offsets 40, 120 and 300, Play(1) leaves
        // the reader at 120.
        Data.Pos = 0;
        Data.GetStringAscii();
        int n = Data.GetInt();
        label = new int[n];
        for ( int f = 0; f < n; f++ ) { label[f] = Data.GetInt(); }

        Jump( pos );

        // If the main task already exists, check_ and cmd_ keep their values, so a command that
        // was waiting continues its Update instead of a new command being read.
        if ( null == task_ ) {
            check_ = true;
            cmd_ = -1;
            task_ = new Garrimex.Task( Update, Garrimex.Priority.SYSTEM_SCRIPT_MAIN );
        }
        if ( null == layertask_ ) {
           layertask_ = new Garrimex.Task( LayerUpdate, Garrimex.Priority.SYSTEM_AE_DISP );
        }
    }
    //--------------------------------------------------
    public void Stop() {
        // Only the script task ends; the layer task keeps drawing layers until Clear.
        if ( null != task_ ) {
            task_.Clear();
            task_ = null;
        }
    }
    //--------------------------------------------------
    void Update() {
        if ( false == IsReady ) { return; }
        // While paused, no command runs this frame, but the separate layer task keeps drawing.
        active_ = Pause ? false : true;
        // Each pass reads one command id, calls Start once, then calls Update. True means the
        // command finished, and the next one is read in the same frame. False ends this frame, and
        // because check_ stays false, the same command's Update is called again next frame. For
        // example, two instant commands followed by a waiting one all start in a single frame.
        while ( true == active_ ) {
            if ( true == check_ ) {
                cmd_ = Data.GetInt();
                CommandTable.Command[cmd_].Start( this );
                check_ = false;
            }
            if ( false == check_ ) {
                active_ = CommandTable.Command[cmd_].Update( this );

                if ( true == active_ ) {
                    check_ = true;
                }
            }
        }
    }

//=========================================
//
//       レイヤー関数
//
//=========================================

    //--------------------------------------------------
    void LayerCreate() {
        if(null == scr_layer_){
            scr_layer_ = new Dictionary<string, ScriptLayerGroup>();
        }
    }
		//--------------------------------------------------
	public void LayerCreate( string name, ScriptLayer.Pri priority ) {
        // An existing name is left untouched, including its priority, unlike LayerAdd, which
        // overwrites the priority.
        if ( false == scr_layer_.ContainsKey( name ) ) {
            //レイヤー作成
            ScriptLayerGroup scr_layer_Group = new ScriptLayerGroup(priority);

            scr_layer_.Add(name, scr_layer_Group );
        }
    }

    //--------------------------------------------------
	public bool LayerCheck( string name ) {
        return ( scr_layer_.ContainsKey ( name ) );
    }


    //--------------------------------------------------
	public ScriptLayerGroup GetLayer( string name ) {
	    // Returns null for an unknown name.
	    if( scr_layer_.ContainsKey ( name ) ){
	        return scr_layer_[ name ];
	    } else {
            return null;
        }
	}

    //--------------------------------------------------
    void LayerDelete() {
        if ( null != scr_layer_ ) {
            foreach ( ScriptLayerGroup scr_layer_Group in scr_layer_.Values ) {
                scr_layer_Group.Clear();
            }
            scr_layer_.Clear();
            scr_layer_ = null;
        }
    }

    //--------------------------------------------------
	public void LayerDelete( string name ) {
        if ( scr_layer_.ContainsKey ( name ) ) {
            scr_layer_[ name ].Clear();
            scr_layer_.Remove( name );
        }
    }

    //--------------------------------------------------
    void LayerUpdate() {
		Garrimex.Graphic.SetLayer( DispLayer );

       // Groups are drawn in ascending Priority, so a higher value is drawn later. ToList takes a
       // snapshot, so the dictionary itself is not being enumerated while the groups update.
       var qSortdict  = scr_layer_.OrderBy(a => a.Value.Priority).ToList();

		foreach ( KeyValuePair <string , ScriptLayerGroup >  scr_layer_Group in   qSortdict ){
			scr_layer_Group.Value.Update ();
			
		}

		// Restores the MAIN layer so that drawing done after this does not go to DispLayer.
		Graphic.SetLayer( Garrimex.Layer.MAIN );
    }

    //--------------------------------------------------
	public void LayerAllStart( string name ) {

        // The name argument is not read; every group is started with an empty marker.
        foreach ( ScriptLayerGroup scr_layergroup in  scr_layer_.Values ) {
            scr_layergroup.Start(string.Empty);
        }
	}

    //--------------------------------------------------
	public void LayerStart( string name , string marker = "" ) {
        if ( true == scr_layer_.ContainsKey ( name ) ) {
                scr_layer_[ name ].Start( marker );
        }
    }

    //--------------------------------------------------
	public void LayerStop( string name ) {
        if ( true == scr_layer_.ContainsKey ( name ) ) {
                scr_layer_[ name ].Stop();
        }
    }


    //--------------------------------------------------
    void LayerAdd( string name , ScriptLayer layer , ScriptLayer.Pri priority ) {
        // Adding to an existing name also replaces that group's priority with the one passed here.
        if ( true == scr_layer_.ContainsKey ( name ) ) {
            scr_layer_[ name ].Priority = priority;
           	scr_layer_[ name ].Add( layer );
        } else {
            //レイヤー作成
            ScriptLayerGroup scr_layer_Group = new ScriptLayerGroup( priority );
            scr_layer_Group.Add(layer);

            scr_layer_.Add(name, scr_layer_Group );
        }
    }

 


    //--------------------------------------------------
    public void LayerMove( string name , int x , int y , float time = 0 ) {
        if ( true == scr_layer_.ContainsKey ( name ) ) {
            scr_layer_[ name ].Move( x , y , time );
        }
    }
    //--------------------------------------------------
    public void LayerFadeIn( string name , float time ) {
        if ( true == scr_layer_.ContainsKey ( name ) ) {
            scr_layer_[ name ].FadeIn( time );
        }
    }
    //--------------------------------------------------
    public void LayerFadeOut( string name , float time ) {
        if ( true == scr_layer_.ContainsKey ( name ) ) {
            scr_layer_[ name ].FadeOut( time );
        }
    }

    //--------------------------------------------------
    public bool LayerFadeCheck( string name ) {
        if ( true == scr_layer_.ContainsKey ( name ) ) {
            return scr_layer_[ name ].FadeCheck();
        }
        // Unknown names report false.
        return false;
    }
    //--------------------------------------------------
    public void LayerSetAe( string name , ScriptLayer.Pri priority , string ae , int loop ) {
        // The ae name selects an entry of Res.AeList, whose Ae is wrapped with the loop count and
        // added to the group under name, creating the group if needed.
        ScriptLayerAe scriptlayerAe = new ScriptLayerAe( Res.AeList[ae].Ae , loop );
        LayerAdd( name , scriptlayerAe , priority );
    }
		//--------------------------------------------------
	public void LayerSetAe( string name , ScriptLayer.Type type , ScriptLayer.Pri priority , string ae , int loop ) {
        // Same as the overload above, but it sets the layer type before the layer joins its group.
        ScriptLayerAe scriptlayerAe = new ScriptLayerAe( Res.AeList[ae].Ae , loop );
        scriptlayerAe.LayerType = type;
        LayerAdd( name , scriptlayerAe , priority );
    }
}
