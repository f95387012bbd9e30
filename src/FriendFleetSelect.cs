/*
 * Hosts two sub-screens, friend selection at index 0 and fleet selection at 1, and forwards Disp,
 * Game and Init to the one chosen by the static mSceneNo. Start picks the fleet screen when
 * temporary sortie data exists, then clears that data. SceneChange hides the current screen before
 * initialising the new one.
 */
using System.Runtime.CompilerServices;

public class FriendFleetSelect : ISortie
{
	public IFriendFleetSelect[] mScene = new IFriendFleetSelect[2];

	public static int mSceneNo
	{
		get;
		private set;
	}

	public FriendFleetSelect()
	{
	}

	public override void Disp()
	{
		this.mScene[FriendFleetSelect.mSceneNo].Disp();
	}

	public override void Game()
	{
		this.mScene[FriendFleetSelect.mSceneNo].Game();
	}

	public override void Init()
	{
		this.mScene[FriendFleetSelect.mSceneNo].Init();
		this.mScene[1 - FriendFleetSelect.mSceneNo].DispOff();
	}

	protected override void OnDestroy()
	{
		if (this.mScene != null)
		{
			for (int i = 0; i < (int)this.mScene.Length; i++)
			{
				if (this.mScene[i] != null)
				{
					this.mScene[i].OnDestroy();
					this.mScene[i] = null;
				}
			}
			this.mScene = null;
		}
	}

	public void SceneChange(int i)
	{
		this.mScene[FriendFleetSelect.mSceneNo].DispOff();
		FriendFleetSelect.mSceneNo = i;
		this.mScene[FriendFleetSelect.mSceneNo].Init();
	}

	protected override void Start()
	{
		base.Start();
		FriendFleetSelect.mSceneNo = (Sortie.sTmpData == null ? 0 : 1);
		this.mScene[0] = new FriendSelect(this.mSortie, this);
		this.mScene[1] = new FleetSelect(this.mSortie, this);
		Sortie.sTmpData = null;
		this.mScene[0].Start();
		this.mScene[1].Start();
	}
}
