/*
 * Chooses a branch from observatory states fetched through the API. Start reads two labels and
 * queues a get_observe_state request. The success callback scans the returned rows; the first row
 * whose number is below the owned observatory count and whose state is 1 or 2 picks label1 or
 * label2. Update waits for the API, then jumps if a label was picked.
 */
using UnityEngine;

namespace Script
{
    public class ObservationDockCheck : ScriptCommand
    {
        private bool check_flag = false;
        private int jump_label = -1;
        private int label1 = -1;
        private int label2 = -1;

        public ObservationDockCheck()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            label1 = scr.GetInt();
            label2 = scr.GetInt();

            // The count is captured here, so the value from Start is the one used.
            int _haveDock = UserData.Root.ObservatoryMax;
            BaseAPI.AddQueue(() =>
            { 
                // すでに艦隊を保有観測所に出しているかをチェック
                WebAPI.Pilot.get_observe_state(() =>
                {
                    for (int i = 0; i < BaseAPI.Length; ++i)
                    {
                        int no = BaseAPI.getInt(i, BaseAPI.DATA.OBSERVE_NO);
                        int state = BaseAPI.getInt(i, BaseAPI.DATA.OBSERVE_STATE);

                        // check_flag stops the scan at the first matching row. For example, with
                        // ObservatoryMax 2 and rows (0, state 0) and (1, state 2), label2 is
                        // picked.
                        if (no < _haveDock && !check_flag)
                        {
                            switch (state)
                            {
                                case 0:		// 未把握
                                    {
                                    }break;
                                case 1:		// 戻り
                                    {
                                        jump_label = label1;
                                        check_flag = true;
                                    }break;
                                case 2:		// 把握
                                    {
                                        jump_label = label2;
                                        check_flag = true;
                                    }break;
                            }
                        }
                    }
                    // Both callbacks set check_flag, so Update can finish either way. After a
                    // failure jump_label stays -1 and no jump happens.
                    check_flag = true;
                }, () =>
                {
                    check_flag = true;
                });
            });
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (BaseAPI.IsBusy)
            {
                 return false; 
            }

            if (check_flag)
            {
                if (jump_label != -1)
                {
                    scr.Jump(jump_label);
                }
                return true;
            }
            return false;
        }
    }
}
