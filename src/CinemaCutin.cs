/*
 * Plays the battle cut-in animations and the girls' voice lines that go with them. Load queues
 * shared players: the link gauges, the link count and six link frames, plus the left/right attack
 * and damage frames and the relief frame. Init then wires sub-layers into those players once they
 * exist. Each battle order goes through one of the CutinLoad variants, which queue one per-girl
 * player per event slot, record the matching voice and remember every atlas path. Play then nests
 * the per-event player inside a base frame chosen from the event and the attacking side. Clear
 * releases the per-order data; Delete also destroys the shared players.
 */
using System.Collections.Generic;
using UnityEngine;
using Garrimex;
using System.Linq;

public class CinemaCutin
{
    /// <summary>
    /// Selects the row of EventToBase: ATK when the attacking force is ALLY, DMG otherwise.
    /// </summary>
    private enum BASE_AE_TYPE
    {
        ATK,
        DMG,
    }

    /// <summary>
    /// Indexes mBaseAe; the values double as array positions, with MAX as the length.
    /// </summary>
    private enum BASE_AE
    {
        ATK_L = 0,
        ATK_R = 1,
        DMG_L = 2,
        DMG_R = 3,
        RELIEF = 4,
        MAX,
    }

    /// <summary>
    /// Indexes mLinkAe: EVEN and ODD are the gauge players, NUMBER shows the link count, and LINK1
    /// to LINK6 are one frame per linked attacker, so at most six attackers can be shown.
    /// </summary>
    private enum LINK_AE
    {
        EVEN = 0,
        ODD = 1,
        NUMBER = 2,
        LINK1 = 3,
        LINK2 = 4,
        LINK3 = 5,
        LINK4 = 6,
        LINK5 = 7,
        LINK6 = 8,
        MAX,
    }

    /// <summary>
    /// Avoid voice triggers; RandAvoidVoice picks one of them uniformly.
    /// </summary>
    private readonly string[] AvoidTrigger = new string[]
    {
        "BTL_ATK_AVOID1",
        "BTL_ATK_AVOID2",
    };

    private readonly string[] DamageTrigger = new string[]
    {
        "BTL_DAMAGED1",
        "BTL_DAMAGED2",
    };

    /// <summary>
    /// Maps an event to a base frame, with row 0 used when allies attack and row 1 when enemies
    /// attack. For example, ATTACK gives ATK_L for allies and ATK_R for enemies, so the attacker
    /// and the defender appear on opposite sides in either case. LINK has no entry in either row.
    /// </summary>
    private readonly Dictionary<CinemaDirector.AePlayEvent.EVENT, BASE_AE>[] EventToBase = new Dictionary<CinemaDirector.AePlayEvent.EVENT, BASE_AE>[]
    {
        new Dictionary<CinemaDirector.AePlayEvent.EVENT, BASE_AE>
        {
            { CinemaDirector.AePlayEvent.EVENT.ATTACK,  BASE_AE.ATK_L },
            { CinemaDirector.AePlayEvent.EVENT.DAMAGE,  BASE_AE.DMG_R },
            { CinemaDirector.AePlayEvent.EVENT.GUARD,   BASE_AE.ATK_R },
            { CinemaDirector.AePlayEvent.EVENT.AVOID,   BASE_AE.ATK_R },
            { CinemaDirector.AePlayEvent.EVENT.DECOY,   BASE_AE.ATK_R },
            { CinemaDirector.AePlayEvent.EVENT.CHAFF,   BASE_AE.ATK_R },
            { CinemaDirector.AePlayEvent.EVENT.DESTROY, BASE_AE.DMG_R },
            { CinemaDirector.AePlayEvent.EVENT.RESERVE, BASE_AE.RELIEF },
        },
        new Dictionary<CinemaDirector.AePlayEvent.EVENT, BASE_AE>
        {
            { CinemaDirector.AePlayEvent.EVENT.ATTACK,  BASE_AE.ATK_R },
            { CinemaDirector.AePlayEvent.EVENT.DAMAGE,  BASE_AE.DMG_L },
            { CinemaDirector.AePlayEvent.EVENT.GUARD,   BASE_AE.ATK_L },
            { CinemaDirector.AePlayEvent.EVENT.AVOID,   BASE_AE.ATK_L },
            { CinemaDirector.AePlayEvent.EVENT.DECOY,   BASE_AE.ATK_L },
            { CinemaDirector.AePlayEvent.EVENT.CHAFF,   BASE_AE.ATK_L },
            { CinemaDirector.AePlayEvent.EVENT.DESTROY, BASE_AE.DMG_L },
            { CinemaDirector.AePlayEvent.EVENT.RESERVE, BASE_AE.RELIEF },
        },
    };

    /// <summary>
    /// Base or link player most recently started by Play; the polling task in Play reads it on
    /// every run.
    /// </summary>
    public AePlayer ActiveAe
    {
        get;
        private set;
    }

    /// <summary>
    /// Per-event players indexed by AePlayEvent.EVENT. The LINK slot only borrows a gauge player
    /// owned by mLinkAe, while the other slots hold players created per order.
    /// </summary>
    private AePlayer[] mAe;
    private AePlayer[] mBaseAe;
    private AePlayer[] mLinkAe;
    /// <summary>
    /// Parallel to mVoicesGID, indexed by event; an entry is played only when both its ID and its
    /// GID are non-empty.
    /// </summary>
    private DataVoice[] mVoices;
    private string[] mVoicesGID;
    /// <summary>
    /// Destroy players queued per unit. SetDestroyCutin moves one of them into the DESTROY slot
    /// when that unit's cut-in is due.
    /// </summary>
    private Dictionary<GirlsUnit, AePlayer> mDestroyAe;
    private Atlas mAtlas;
    /// <summary>
    /// Every atlas requested for an order. Duplicates are allowed because Clear releases each
    /// distinct path only once.
    /// </summary>
    private List<string> mAtlasPath;

    private List<string> mAtkTrigger;
    private CinemaOrder mOrder;
    /// <summary>
    /// Side that attacks in the current order; Play uses it to choose the EventToBase row.
    /// </summary>
    private FORCE mAtkForce;

    /// <summary>
    /// Arrays are sized from the enums, so adding an enum member resizes them. Every voice entry
    /// starts empty, so Play plays nothing for an event until a load fills that entry.
    /// </summary>
    public CinemaCutin()
    {
        mAe = new AePlayer[(int)CinemaDirector.AePlayEvent.EVENT.MAX];
        mLinkAe = new AePlayer[(int)LINK_AE.MAX];
        mBaseAe = new AePlayer[(int)BASE_AE.MAX];
        mAtlasPath = new List<string>();
        mDestroyAe = new Dictionary<GirlsUnit, AePlayer>();
        mVoices = new DataVoice[(int)CinemaDirector.AePlayEvent.EVENT.MAX];
        for (int i = 0; i < mVoices.Length; ++i)
        {
            mVoices[i].ID = string.Empty;
            mVoices[i].Text = string.Empty;
            mVoices[i].Voice = string.Empty;
            mVoices[i].FaceId = COMMU_FACE.NONE;
        }
        mVoicesGID = new string[(int)CinemaDirector.AePlayEvent.EVENT.MAX];
        for (int i = 0; i < mVoices.Length; ++i)
        {
            mVoicesGID[i] = string.Empty;
        }
    }

    /// <summary>
    /// All creation is asynchronous, and each callback fills its array slot only when its player is
    /// ready. Init and CutinLoad read these slots, so they must run after the callbacks.
    /// </summary>
    public void Load()
    {
        Loader.Atlas.CreateAsync("Atlas/BattleCutIn", null,true,true);
        
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinEven", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.EVEN] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinOdd", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.ODD] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinNumber", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.NUMBER] = _ap; }
        );
        // The same asset is created six times so that each linked attacker has a separate player
        // whose image can be set independently.
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinBase", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.LINK1] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinBase", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.LINK2] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinBase", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.LINK3] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinBase", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.LINK4] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinBase", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.LINK5] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/LinkCutinBase", "Atlas/BattleCutIn",
            (_ap) => { mLinkAe[(int)LINK_AE.LINK6] = _ap; }
        );

        Loader.AePlayer.CreateAsync("Ae/Battle/CutInAttack_L_ILO", "Atlas/BattleCutIn",
            (_ap) => { mBaseAe[(int)BASE_AE.ATK_L] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/CutInAttack_R_ILO", "Atlas/BattleCutIn",
            (_ap) => { mBaseAe[(int)BASE_AE.ATK_R] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/CutInDamage_L_ILO", "Atlas/BattleCutIn",
            (_ap) => { mBaseAe[(int)BASE_AE.DMG_L] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/CutInDamage_R_ILO", "Atlas/BattleCutIn",
            (_ap) => { mBaseAe[(int)BASE_AE.DMG_R] = _ap; }
        );
        Loader.AePlayer.CreateAsync("Ae/Battle/CutInRelief", "Atlas/BattleCutIn",
            (_ap) => { mBaseAe[(int)BASE_AE.RELIEF] = _ap; }
        );
    }

    /// <summary>
    /// Indexes the players created by Load without checking for null, so it must not run before
    /// those loads finish.
    /// </summary>
    public void Init()
    {
        mAtlas = Loader.Atlas.Create("Atlas/BattleCutIn");

        // The even gauge gets six Cutin slots and the odd gauge gets five, matching the layers
        // that CutinLoad fills.
        for (int i = 1; i < 7; ++i)
        {
            mLinkAe[(int)LINK_AE.EVEN]["Cutin" + i] = new AeLayerAe();
        }
        for (int i = 1; i < 6; ++i)
        {
            mLinkAe[(int)LINK_AE.ODD]["Cutin" + i] = new AeLayerAe();
        }

        for (int i = 0; i < (int)BASE_AE.MAX; ++i)
        {
            mBaseAe[i]["GirlsCutIn"] = new AeLayerAe();
        }
    }

    /// <summary>
    /// Queues every cut-in for one order. If the cinema-skip option is on, the attack, chaff and
    /// guard cut-ins are skipped, but the destroy, avoid and damage cut-ins are still queued.
    /// </summary>
    public void CutinLoad(CinemaOrder order)
    {
        // An empty order leaves mOrder untouched, so CutinInit and Play keep whatever state the
        // last Clear left.
        if(order.Length == 0)  return;

        mOrder = order;
        // The first entry's attacker decides the side for the whole order.
        mAtkForce = mOrder[0].Atk.Force;

        if (!UserData.Option.CinemaSkip)
        {
            if (mOrder.IsLink && mOrder.LinkNum > 1)
            {
                // 演出ゲージのエイ演出
                if (mOrder.LinkNum % 2 == 0)
                {
                    mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK] = mLinkAe[(int)LINK_AE.EVEN];
                    // Every slot is emptied first so that slots left over from a longer link don't
                    // show. For example, LinkNum 3 picks ODD, Cutin1 to Cutin3 then get LINK1 to
                    // LINK3, and Cutin4 and Cutin5 stay null.
                    for (int i = 0; i < 6; ++i)
                    {
                        mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK]["Cutin" + (i + 1)].AePlayer = null;
                    }
                }
                else
                {
                    mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK] = mLinkAe[(int)LINK_AE.ODD];
                    for (int i = 0; i < 5; ++i)
                    {
                        mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK]["Cutin" + (i + 1)].AePlayer = null;
                    }
                }

                // 演出のセット
                for (int i = 0; i < mOrder.LinkNum; ++i)
                {
                    // LINK1 + i must stay at or below LINK6, so LinkNum may be at most 6.
                    mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK]["Cutin" + (i + 1)].AePlayer = mLinkAe[(int)LINK_AE.LINK1 + i];
                    mLinkAe[(int)LINK_AE.LINK1 + i].Play();
                    // In VR battles, enemy link frames are mirrored so that they face the other
                    // way.
                    if (Battle.IsVRBattle)
                    {
                        if (mAtkForce == FORCE.ENEMY)
                        {
                            mLinkAe[(int)LINK_AE.LINK1 + i].Flip = Flip.H;
                        }
                        else
                        {
                            mLinkAe[(int)LINK_AE.LINK1 + i].Flip = Flip.NORMAL;
                        }
                    }
                    // The atlas is loaded asynchronously here, and CutinInit creates it from the
                    // same path to take its first sprite.
                    Loader.Atlas.CreateAsync(OriginData.GirlsToCutinLinkAtlas(mOrder[i].Atk.Girl.VGID), null, true, true);
                    mAtlasPath.Add(OriginData.GirlsToCutinLinkAtlas(mOrder[i].Atk.Girl.VGID));
                }

                // リンクした人数の演出
                mLinkAe[(int)LINK_AE.NUMBER]["LinkNum"] = mAtlas["LinkCutinFont" + mOrder.LinkNum];
                // Both number layers show the same digit sprite, which is looked up by count, such
                // as LinkCutinFont4 for a four-girl link.
                mLinkAe[(int)LINK_AE.NUMBER]["LinkNumAdd"] = mAtlas["LinkCutinFont" + mOrder.LinkNum];

                var trigger = RandAttackVoice(mOrder[0].Atk.MainArms, mOrder[0].Atk, mOrder[0].Def);
                var gid = mOrder[0].Atk.Girl.GID;
                mVoices[(int)CinemaDirector.AePlayEvent.EVENT.ATTACK] = DataVoices.List[gid][trigger];
                mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.ATTACK] = gid;
            }
            else
            {
                // 攻撃者
                var trigger = RandAttackVoice(mOrder[0].Atk.MainArms, mOrder[0].Atk, mOrder[0].Def);
                var gid = mOrder[0].Atk.Girl.GID;
                // The face recorded for the chosen voice line selects which animation and atlas to
                // load, so picture and voice match.
                var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
                var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
                Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.ATTACK] = _ap; });
                mAtlasPath.Add(atlasPath);
                mVoices[(int)CinemaDirector.AePlayEvent.EVENT.ATTACK] = DataVoices.List[gid][trigger];
                mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.ATTACK] = gid;
            }

            // チャフ
            if (mOrder.IsChaff)
            {
                var trigger = "BTL_ATK_OPT";
                var gid = mOrder[0].Def.Girl.GID;
                // Uses the chaff user when there is one, and otherwise the first defender.
                if(mOrder.ChaffUser != null){
                    gid = mOrder.ChaffUser.GUnit.Girl.GID;
                }
                var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
                var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
                Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.CHAFF] = _ap; });
                mAtlasPath.Add(atlasPath);
                mVoices[(int)CinemaDirector.AePlayEvent.EVENT.CHAFF] = DataVoices.List[gid][trigger];
                mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.CHAFF] = gid;
            }

            // 盾
            if (mOrder.IsShield)
            {
                var trigger = "BTL_GUARD1";
                var gid = mOrder[0].Def.Girl.GID;
                // The guard cut-in always uses the attack face instead of the face recorded for
                // its voice line.
                var aePath = OriginData.GetCinemaCutinAe(gid, COMMU_FACE.BTL_ATTACK_FACE);
                var atlasPath = OriginData.GetCinemaCutinAtlas(gid, COMMU_FACE.BTL_ATTACK_FACE);
                Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.GUARD] = _ap; });
                mAtlasPath.Add(atlasPath);
                mVoices[(int)CinemaDirector.AePlayEvent.EVENT.GUARD] = DataVoices.List[gid][trigger];
                mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.GUARD] = gid;
            }
        }

        /////////////
        // 敵味方共通
        /////////////
        // [防御側][誰が][死亡するか破壊されるか]
        // 防御側が死亡する
        if (mOrder.Force == FORCE.ALLY)
        {
            // DecoyはDieが呼ばれるので演出はしない
            if (!(mOrder[0].Def is DecoyUnit))
            {
                // A dead girl gets the death line and otherwise the break line. The same rule is
                // used again in SetDestroyCutin to pick the voice.
                var trigger = mOrder[0].Def.Girl.IsDead ? "BTL_SG_DEAD" : "BTL_GG_BREAK";
                var gid = mOrder[0].Def.Girl.GID;
                var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
                var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
                var unit = mOrder[0].Def;
                // Dictionary.Add rejects a duplicate key, so each unit may be queued once between
                // Clears.
                Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mDestroyAe.Add(unit, _ap); });
                mAtlasPath.Add(atlasPath);
            }
        }
        // 攻撃側が死亡する
        else
        {
            // Every unit hit except decoys gets a destroy cut-in queued.
            foreach (var item in mOrder.MultiHitUnit)
            {
                // Decoyの演出はしない
                if (item.IsDecoy)
                {
                    continue;
                }

                var trigger = item.GUnit.Girl.IsDead ? "BTL_SG_DEAD" : "BTL_GG_BREAK";
                var gid = item.GUnit.Girl.GID;
                var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
                var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
                var unit = item.GUnit;
                Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mDestroyAe.Add(unit, _ap); });
                mAtlasPath.Add(atlasPath);
            }
        }

        /////////////
        // 回避側演出(ターン終了時にPlayEventからPlayする)
        /////////////
        // 回避
        if ( mOrder[0].IsAvoid || mOrder[0].IsChaff)
        {
            // Avoid is also used for chaff, and this branch is checked before damage, so an order
            // cannot queue both.
            var trigger = RandAvoidVoice();
            var gid = mOrder[0].Def.Girl.GID;
            var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
            var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
            Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.AVOID] = _ap; });
            mAtlasPath.Add(atlasPath);
            mVoices[(int)CinemaDirector.AePlayEvent.EVENT.AVOID] = DataVoices.List[gid][trigger];
            mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.AVOID] = gid;
        }
        // 被ダメ ただしとどめを刺された場合は演出しない
        else if ( mOrder.DestroyList.Count <= 0 || mOrder.DestroyList[0].GUnit != mOrder[0].Def )
        {
            // Decoyの場合も演出しない
            if (mOrder[0].DefMapUnit.IsDecoy == false)
            {
                // Reached only when nothing was destroyed or the first destroyed unit is not this
                // defender, so a defender that is finished off gets a destroy cut-in but no damage
                // cut-in.
                var trigger = RandDamageVoice(mOrder[0].Def);
                var gid = mOrder[0].Def.Girl.GID;
                var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
                var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
                Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.DAMAGE] = _ap; });
                mAtlasPath.Add(atlasPath);
                mVoices[(int)CinemaDirector.AePlayEvent.EVENT.DAMAGE] = DataVoices.List[gid][trigger];
                mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.DAMAGE] = gid;
            }
        }
    }

    /// <summary>
    /// Kept separate from CutinLoad; it fills only the RESERVE slot and the relief frame's name.
    /// </summary>
    public void CutinLoadReserve(CinemaOrder order)
    {
        // 予備[誰が]行動する
        if (order.IsReserve)
        {
            var trigger = "BTL_SG_RESERVE";
            var gid = order.ReserveUnit.Girl.GID;
            var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
            var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
            Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = _ap; });
            mAtlasPath.Add(atlasPath);
            mVoices[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = DataVoices.List[gid][trigger];
            mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = gid;

            // The relief frame is a shared base player, so the name it shows is simply the one
            // from the latest reserve load.
            mBaseAe[(int)BASE_AE.RELIEF]["GirlsName"].String = order.ReserveUnit.Girl.Name;
        }
    }

    /// <summary>
    /// Used for orders that are not plain attacks. It sets the side directly from the order and
    /// queues destroy cut-ins only for entries whose value is true.
    /// </summary>
    public void CutinLoadSp(CinemaOrderSp order)
    {
        // [防御側][誰が][死亡するか破壊されるか]
        mAtkForce = order.Force;

        // 防御側が死亡する
        if (order.IsDestroy)
        {
            // Entries marked false are skipped, so only units flagged in Destroy get a player.
            foreach (var key in order.Destroy)
            {
                if (key.Value == false)
                {
                    continue;
                }
                var trigger = key.Key.Girl.IsDead ? "BTL_SG_DEAD" : "BTL_GG_BREAK";
                var gid = key.Key.Girl.GID;
                var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
                var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
                var unit = key.Key;
                Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mDestroyAe.Add(unit, _ap); });
                mAtlasPath.Add(atlasPath);
            }
        }

        // 予備[誰が]行動する
        if (order.IsReserve)
        {
            var trigger = "BTL_SG_RESERVE";
            var gid = order.ReserveUnit.Girl.GID;
            var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
            var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
            Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = _ap; });
            mAtlasPath.Add(atlasPath);
            mVoices[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = DataVoices.List[gid][trigger];
            mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = gid;

            mBaseAe[(int)BASE_AE.RELIEF]["GirlsName"].String = order.ReserveUnit.Girl.Name;
        }
    }

    /// <summary>
    /// The order's force names the side that lost a unit, so the attacking side is taken to be the
    /// opposite one. The destroy player goes straight into the DESTROY slot rather than through
    /// mDestroyAe.
    /// </summary>
    public void CutinLoadDead(CinemaOrderDead order)
    {
        // [味方][誰が]予備が発動する
        mAtkForce = order.Force == FORCE.ALLY ? FORCE.ENEMY : FORCE.ALLY;
        var trigger = order.TriggerUnit.GUnit.Girl.IsDead ? "BTL_SG_DEAD" : "BTL_GG_BREAK";
        var gid = order.TriggerUnit.GUnit.Girl.GID;
        var aePath = OriginData.GetCinemaCutinAe(gid, DataVoices.List[gid][trigger].FaceId);
        var atlasPath = OriginData.GetCinemaCutinAtlas(gid, DataVoices.List[gid][trigger].FaceId);
        Loader.AePlayer.CreateAsync(aePath, atlasPath, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.DESTROY] = _ap; });
        mAtlasPath.Add(atlasPath);
        mVoices[(int)CinemaDirector.AePlayEvent.EVENT.DESTROY] = DataVoices.List[gid][trigger];
        mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.DESTROY] = gid;

        // 予備[誰が]行動する
        if (order.IsReserve)
        {
            var trigger2 = "BTL_SG_RESERVE";
            var gid2 = order.ReserveUnit.Girl.GID;
            var aePath2 = OriginData.GetCinemaCutinAe(gid2, DataVoices.List[gid2][trigger2].FaceId);
            var atlasPath2 = OriginData.GetCinemaCutinAtlas(gid2, DataVoices.List[gid2][trigger2].FaceId);
            Loader.AePlayer.CreateAsync(aePath2, atlasPath2, (_ap) => { mAe[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = _ap; });
            mAtlasPath.Add(atlasPath2);
            mVoices[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = DataVoices.List[gid2][trigger2];
            mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.RESERVE] = gid2;

            mBaseAe[(int)BASE_AE.RELIEF]["GirlsName"].String = order.ReserveUnit.Girl.Name;
        }
    }

    /// <summary>
    /// Runs after the link atlases requested in CutinLoad are available. With no current order it
    /// does nothing.
    /// </summary>
    public void CutinInit()
    {
        if (mOrder == null)
        {
            return;
        }

        // 演出ゲージの画像をセットする(RendererColorの影響を受けるためAtlasAeではなくする)
        if (mOrder.IsLink && UserData.Option.CinemaSkip == false)
        {
            // Takes sprite 0 of each linked attacker's atlas, in the same order as the LINK
            // frames.
            for (int i = 0; i < mOrder.LinkNum; ++i)
            {
                mLinkAe[(int)LINK_AE.LINK1 + i]["CutinGirls"] = Loader.Atlas.Create(OriginData.GirlsToCutinLinkAtlas(mOrder[i].Atk.Girl.VGID))[0];
            }
        }

     
    }

    /// <summary>
    /// Clear runs first, while mAe and the atlas list still exist, and only after that are the
    /// shared link and base players destroyed.
    /// </summary>
    public void Delete()
    {
        Clear();
        mAe = null;
        if (mLinkAe != null)
        {
            for (int i = 0; i < mLinkAe.Length; ++i)
            {
                if (mLinkAe[i] != null)
                {
                    mLinkAe[i].Delete();
                    mLinkAe[i] = null;
                }
            }
            mLinkAe = null;
        }
        if (mBaseAe != null)
        {
            for (int i = 0; i < mBaseAe.Length; ++i)
            {
                if (mBaseAe[i] != null)
                {
                    mBaseAe[i].Delete();
                    mBaseAe[i] = null;
                }
            }
            mBaseAe = null;
        }
        mAtlas = null;
        if (mAtlasPath != null)
        {
            mAtlasPath.Clear();
            mAtlasPath = null;
        }
    }

    /// <summary>
    /// Resets everything tied to one order. mVoicesGID is not reset, so Play relies on the emptied
    /// voice IDs to stay silent.
    /// </summary>
    public void Clear()
    {
        mOrder = null;
        // The LINK slot is dropped first so that the deletion loop below does not destroy the
        // gauge player, which mLinkAe still owns.
        mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK] = null;
        for (int i = 0; i < mVoices.Length; ++i)
        {
            mVoices[i].ID = string.Empty;
            mVoices[i].Text = string.Empty;
            mVoices[i].Voice = string.Empty;
            mVoices[i].FaceId = COMMU_FACE.NONE;
        }
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; ++i)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
        }
        if (mDestroyAe != null)
        {
            foreach (var item in mDestroyAe)
            {
                if (item.Value != null)
                {
                    item.Value.Delete();
                }
            }
            mDestroyAe.Clear();
        }
        // Distinct ensures that an atlas requested by several cut-ins is cleared once.
        var assets = mAtlasPath.Distinct().ToArray();
        for (int i = 0; i < assets.Length; ++i)
        {
            Loader.Atlas.Clear(assets[i]);
        }
        Loader.AeBinary.Clear(true);
    }

    /// <summary>
    /// カットインプレイ
    /// </summary>
    /// <param name="trigger">プレイするカットインのトリガー</param>
    /// <returns>true:再生成功　false:再生失敗</returns>
    public bool Play(CinemaDirector.AePlayEvent.EVENT trigger)
    {
        bool success = false;

        // The link gauge plays by itself, with no base frame and no lookup in EventToBase.
        if (trigger == CinemaDirector.AePlayEvent.EVENT.LINK)
        {
            ActiveAe = mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK];
            ActiveAe.Play();
            ActiveAe.LoopCount = 1;
            // リンクゲージのエイならば人数が増えるエイ演出も再生する
            mLinkAe[(int)LINK_AE.NUMBER].Play();
            mLinkAe[(int)LINK_AE.NUMBER].Loop = false;
            // The count animation stops when the link attack track ends. Each link Play adds
            // one more handler.
            BattleCinema.OnTrackEnds[BattleCinema.TRACK_NO.LINK_ATTACK] += () =>
            {
                mLinkAe[(int)LINK_AE.NUMBER].Stop();
            };

            success = true;
        }
        else if (mAe[(int)trigger] != null)
        {
            // For example, if enemies attack and the trigger is DAMAGE, row 1 is used, which gives
            // DMG_L.
            var atkType = mAtkForce == FORCE.ALLY ? (int)BASE_AE_TYPE.ATK : (int)BASE_AE_TYPE.DMG;
            // Any event other than LINK that has a loaded player must have an entry in
            // EventToBase, otherwise the lookup throws.
            ActiveAe = mBaseAe[(int)EventToBase[atkType][trigger]];
            ActiveAe.Play();
            ActiveAe.LoopCount = 1;
            // The per-event girl animation is nested into the base frame's GirlsCutIn layer, which
            // Init created.
            ActiveAe["GirlsCutIn"].AePlayer = mAe[(int)trigger];
            // In VR battles, girls inside right-side frames are mirrored and all others are shown
            // normally.
            if (Battle.IsVRBattle)
            {
                if (EventToBase[atkType][trigger] == BASE_AE.ATK_R ||
                    EventToBase[atkType][trigger] == BASE_AE.DMG_R)
                {
                    ActiveAe["GirlsCutIn"].AePlayer.Flip = Flip.H;
                }
                else
                {
                    ActiveAe["GirlsCutIn"].AePlayer.Flip = Flip.NORMAL;
                }
            }

            mAe[(int)trigger].Play();
            mAe[(int)trigger].Loop = false;
            success = true;

            // Polls at USER_SCENE_MAIN priority. It stops when either player goes inactive or the
            // base frame has no "out" marker. Otherwise, once the base frame reaches the marker's
            // first frame, it sends the girl to her own "out" segment so both leave together.
            new Task(() =>
            {
                if (ActiveAe.Active == false || mAe[(int)trigger].Active == false)
                {
                    Task.ClearSelf();
                    return;
                }
                if (ActiveAe.CheckMarkerName("out") == false)
                {
                    Task.ClearSelf();
                    return;
                }
                if (ActiveAe.Frame >= ActiveAe.GetMarkerData("out").StartFrame)
                {
                    mAe[(int)trigger].Play("out");
                    Task.ClearSelf();
                }
            }, Priority.USER_SCENE_MAIN);
        }

        // The voice is checked apart from the animation, so a voice can play even when Play
        // returns false because the player for that event never loaded.
        if (string.IsNullOrEmpty(mVoicesGID[(int)trigger]) == false &&
            string.IsNullOrEmpty(mVoices[(int)trigger].ID) == false)
        {
            SoundUtil.PlayGirlsVoice(mVoicesGID[(int)trigger], mVoices[(int)trigger].ID);
        }

        return success;
    }

    /// <summary>
    /// Stops the per-event, base and link players but leaves the destroy players in mDestroyAe
    /// untouched.
    /// </summary>
    public void Stop()
    {
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; ++i)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Stop();
                }
            }
        }

        if (mBaseAe != null)
        {
            for (int i = 0; i < mBaseAe.Length; ++i)
            {
                if (mBaseAe[i] != null)
                {
                    mBaseAe[i].Stop();
                }
            }
        }

        if (mLinkAe != null)
        {
            for (int i = 0; i < mLinkAe.Length; ++i)
            {
                if (mLinkAe[i] != null)
                {
                    mLinkAe[i].Stop();
                }
            }
        }
    }

    /// <summary>
    /// Shows the base frames, the active link gauge and the link counter; other per-event players
    /// are not called here.
    /// </summary>
    public void Disp()
    {
        if (mBaseAe != null)
        {
            for (int i = 0; i < mBaseAe.Length; ++i)
            {
                if (mBaseAe[i] != null)
                {
                    mBaseAe[i].Disp();
                }
            }
        }
        if (mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK] != null)
        {
            mAe[(int)CinemaDirector.AePlayEvent.EVENT.LINK].Disp();
        }
        if (mLinkAe[(int)LINK_AE.NUMBER] != null)
        {
            mLinkAe[(int)LINK_AE.NUMBER].Disp();
        }
    }

    /// <summary>
    /// Chooses which queued destroy player the next Play(DESTROY) uses. A null unit or one that was
    /// never queued empties the slot and its GID, so that Play shows nothing and plays no voice.
    /// </summary>
    public void SetDestroyCutin(GirlsUnit unit)
    {
        if (unit != null && mDestroyAe.ContainsKey(unit))
        {
            var trigger = unit.Girl.IsDead ? "BTL_SG_DEAD" : "BTL_GG_BREAK";
            mAe[(int)CinemaDirector.AePlayEvent.EVENT.DESTROY] = mDestroyAe[unit];
            mVoices[(int)CinemaDirector.AePlayEvent.EVENT.DESTROY] = DataVoices.List[unit.Girl.GID][trigger];
            mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.DESTROY] = unit.Girl.GID;
        }
        else
        {
            mAe[(int)CinemaDirector.AePlayEvent.EVENT.DESTROY] = null;
            mVoicesGID[(int)CinemaDirector.AePlayEvent.EVENT.DESTROY] = string.Empty;
        }
    }

    /// <summary>
    /// タイプ別の攻撃ボイス
    /// </summary>
    public static string RandAttackVoice(HoldArms arms, GirlsUnit atk, GirlsUnit def)
    {
        // The pool always has two common lines, gains one line for shooting or melee, and gains
        // another when the target is at far range. For example, a far-range melee attack has four
        // lines to choose from.
        var triggerList = new List<string>
        {
            "BTL_ATK_CMN1",
            "BTL_ATK_CMN2"
        };

        switch (arms.AttackType)
        {
            case ATTACK_TYPE.SHOOT:
                triggerList.Add("BTL_ATK_NEAR");
                break;
            case ATTACK_TYPE.MELEE:
                triggerList.Add("BTL_ATK_FIGHT");
                break;
            default:
                break;
        }

        // The range type comes from the straight-line map distance between attacker and defender.
        if (GameCalc.GetRangeType(Vector3.Distance(atk.MapPos, def.MapPos)) == MOVE_TYPE.FAR)
        {
            triggerList.Add("BTL_ATK_FAR");
        }

        // The integer Range excludes its upper bound, so each entry in the pool is equally likely.
        var index = UnityEngine.Random.Range(0, triggerList.Count);

        var triggerType = triggerList[index];

        return triggerType; ;
    }

    /// <summary>
    /// A defender whose HP state is red always gets the third damage line; otherwise one of the two
    /// in DamageTrigger is picked at random.
    /// </summary>
    private string RandDamageVoice(GirlsUnit def)
    {
        // 赤
        if ( GameCalc.GetHpState(def.Robot.HpNow / def.Robot.HpMax) == GameCalc.HP_STATE.RED )
        {
            return "BTL_DAMAGED3";
        }
        else
        {
            var num = UnityEngine.Random.Range(0, DamageTrigger.Length);
            return DamageTrigger[num];
        }
    }

    /// <summary>
    /// Picks one of the AvoidTrigger lines at random.
    /// </summary>
    private string RandAvoidVoice()
    {
        var num = UnityEngine.Random.Range(0, AvoidTrigger.Length);
        return AvoidTrigger[num];
    }
}
