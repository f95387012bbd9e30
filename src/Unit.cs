/*
 * Slot that shows a robot model and a girl's face icon for a unit. UpdateData, SetGirls and
 * SetRobots deactivate the object and reload only the parts whose label changed. They make it
 * active again only if a robot model exists. The label "NONE" means empty. SetNumber(0) makes the
 * unit leader: it then ignores raycasts, its rigidbody is frozen and SetLocation leaves it in
 * place.
 */
using UnityEngine;


public class Unit : MonoBehaviour
{
	[SerializeField]
	private bool	IsLeader;
	[SerializeField]
	private string	GirlsLabel = "NONE";
	[SerializeField]
	private string	RobotsLabel = "NONE";
	[SerializeField]
	private Transform	FacePosition;

	public GameObject	Robot;

	Garrimex.Atlas			GirlsAtlas;


	public void Delete() {
		if ( Robot!=null ) {
			Garrimex.UnityEx.Delete( Robot );
			Robot = null;
		}
		if ( GirlsAtlas!=null ) {
			GirlsAtlas.Delete();
			GirlsAtlas = null;
		}
	}

	public void SetNumber( int num ) {
		if ( num==0 ) {
			IsLeader = true;
			gameObject.layer = LayerMask.NameToLayer( "Ignore Raycast" );
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
	}

	public void SetActive( bool active ) {
		gameObject.SetActive( active );
	}

	public void UpdateData( string girls, string robots ) {
		gameObject.SetActive( false );
		LoadGirls( girls );
		LoadRobots( robots );

		if ( Robot!=null ) {
			gameObject.SetActive( true );
		}

		// The leader settings are applied again after loading.
		if ( IsLeader ) {
			gameObject.layer = LayerMask.NameToLayer( "Ignore Raycast" );
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
	}

	public void SetGirls( string girls ) {
		gameObject.SetActive( false );
		LoadGirls( girls );
		if ( Robot!=null ) {
			gameObject.SetActive( true );
		}
	}

	public void SetRobots( string robots ) {
		gameObject.SetActive( false );
		LoadRobots( robots );
		if ( Robot!=null ) {
			gameObject.SetActive( true );
		}
	}

	public void SetLocation( Vector2 location ) {
		if ( !IsLeader ) {
			gameObject.transform.position = new Vector3( location.x, gameObject.transform.position.y, location.y );
		}
	}

	void LoadGirls( string girls ) {
		// Example: changing "A" to "B" clears A's atlas and creates B's, and changing to "NONE"
		// only clears. The same label does nothing.
		if ( GirlsLabel!=girls ) {
			if ( girls!="NONE" ) {
				if ( GirlsLabel!="NONE" ) {
					Loader.Atlas.Clear( OriginData.GirlsToHexAtlas(GirlsLabel) );
				}
				GirlsAtlas = Loader.Atlas.Create( OriginData.GirlsToHexAtlas(girls), true, true );
			}
			else {
				Loader.Atlas.Clear( OriginData.GirlsToHexAtlas(GirlsLabel) );
			}

			GirlsLabel = girls;
		}
	}

	void LoadRobots( string robots ) {
		if ( RobotsLabel!=robots ) {
			// The old model is deactivated and deleted before any new one is made.
			if ( Robot!=null ) {
				Robot.SetActive( false );
				Garrimex.UnityEx.Delete( Robot );
				Robot = null;
			}

			if ( robots!="NONE" ) {
				Robot = Instantiate( Loader.Prefab.Create(OriginData.RobotsToModelPath(robots,"Model/Robot/"),true) ) as GameObject;

				// DrawFace places the face icon at the child named "Icon".
				FacePosition = Dalrenex.Utility.FindChild( Robot.transform, delegate( Transform a ) { return a.name=="Icon"; } );

				Robot.transform.SetParent( transform, false );
				Robot.SetActive( true );
			}

			RobotsLabel = robots;
		}
	}

	public void DrawFace( Camera camera ) {
		if ( GirlsAtlas!=null && GirlsLabel!="NONE" ) {
			Vector3 basei = camera.WorldToScreenPoint( FacePosition.position );
			// Converts to a 1920x1080 space with the origin at the center. Example: on a 1280-wide
			// screen, x = 640 gives 640*1920/1280 - 960 = 0.
			basei.x = basei.x * 1920 / Screen.width - 1920*0.5f;
			basei.y = basei.y * 1080 / Screen.height - 1080*0.5f;

			Garrimex.Atlas.Texture tex = GirlsAtlas[0];
			// Draws the first atlas texture, raised by 30% of its height.
			Garrimex.Sprite.Disp( tex, basei.x, basei.y + tex.H*0.3f, tex.W, tex.H, Garrimex.Attribute.NORMAL );
		}
	}
}
