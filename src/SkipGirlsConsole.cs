/*
 * Init returns early while the shared loader is busy; otherwise it ends initialization at once.
 */
using Garrimex;
using UnityEngine;

public class SkipGirlsConsole : GirlsConsole
{
    protected override void Init()
    {
        if (BaseLoader.IsBusy)
        {
            return;
        }
        InitEnd();
    }

}
