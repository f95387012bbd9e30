/*
 * Fills an animation player's named layers with a friend's profile and the friend's team unit. The
 * HoldFriend overload returns early on null, sets the name, level and last-login text, and then
 * passes the unit on. The TeamUnit overload writes levels and HP, a name and icons for each weapon
 * slot, starts async loads for the two team images, and sets the partner frame from the leader's
 * robot type.
 */
using Garrimex;

/// <summary>
/// フレンド関連のユーティリティクラス
/// </summary>
internal class FriendUtility
{
    /// <summary>
    /// 相棒ステータス表示
    /// </summary>
    public static void SetFriendStatus(AePlayer ae, Atlas atlas, HoldFriend dat)
    {
        //存在しない場合は何もしない
        if (dat == null)
        {
            return;
        }

        ae["PartnerName"].String = dat.Name;
        ae["PartnerLVtext"].String = dat.Level.ToString();
        ae["LastLoginTime"].String = GameCalc.GetLastLoginString(dat.LastLoginTime);
        // The unit itself is not null-checked here.
        SetFriendStatus(ae, atlas, dat.Unit);
    }

    /// <summary>
    /// 相棒ステータス表示
    /// </summary>
    public static void SetFriendStatus(AePlayer ae, Atlas atlas, TeamUnit unit)
    {
        ae["GirlsLv"].String = unit.Girl.Level.ToString();
        ae["GGLv"].String = unit.Robot.Level.ToString();
        ae["GGHP"].String = unit.Robot.HpMax.ToString();
        // Layer names use a 1-based suffix, so idx 0 writes ArmsName1, RangeIcon1 and
        // AttributeIcon1.
        for (int idx = 0; idx < unit.Arms.Length; ++idx)
        {
            string arms_name = string.Empty;
            Atlas.Texture icon_range = null;
            Atlas.Texture icon_attr = null;
            if (unit.Arms[idx] != null)
            {
                HoldArms arms = unit.Arms[idx];
                arms_name = arms.Name;
                // Icon names are also 1-based: a range type with int value 0 gives RangeIcon_1.
                icon_range = atlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arms.RangeCrt) + 1)];
                icon_attr = atlas["AttributeIcon_" + ((int)arms.Element + 1)];
            }
            else
            {
                // An empty slot falls back to the robot's fixed weapon at the same index; if that
                // entry is empty or "NONE", the name stays empty and the icons stay null, which
                // clears the slot's layers.
                string aid = OriginData.Robots[unit.Robot.RID].FixedWeapon[idx];
                if (!string.IsNullOrEmpty(aid) && aid != "NONE")
                {
                    DataArm org_arm = OriginData.Arms[aid];
                    arms_name = org_arm.Name;
                    icon_range = atlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(org_arm.Range_crt) + 1)];
                    icon_attr = atlas["AttributeIcon_" + ((int)org_arm.Element + 1)];
                }
            }

            ae["ArmsName" + (idx + 1)].String = arms_name;
            ae["RangeIcon" + (idx + 1)].Texture = icon_range;
            ae["AttributeIcon" + (idx + 1)].Texture = icon_attr;
        }

        // The layer is hidden until the atlas arrives and is then shown with its first texture, so
        // it shows nothing while the load is pending.
        ae["GirlsTeam"].Visible = false;
        Loader.Atlas.CreateAsync(
            OriginData.GirlsToTeamAtlas(unit.Girl.GID),
            (at) =>
            {
                ae["GirlsTeam"].Visible = true;
                ae["GirlsTeam"].Texture = at[0];
            }, true, true);

        ae["GGTeam"].Visible = false;
        Loader.Atlas.CreateAsync(
            OriginData.RobotsToTeamAtlasId(unit.Robot.RID),
            (at) =>
            {
                ae["GGTeam"].Visible = true;
                ae["GGTeam"].Texture = at[0];
            }, true, true);

        // The frame texture is picked by replacing part of the PartnerFrame name according to the
        // leader's robot type.
        ae["PartnerFrame1"] = atlas[OriginData.RobotTypeToReplaceName("PartnerFrame", unit.Girl.RobotType)];
    }
}
