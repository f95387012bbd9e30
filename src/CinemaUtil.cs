/*
 * Static helpers for cutscenes: they install the SE play and stop callbacks, clamp damage
 * positions, detach actors from tracks, and load a cut's SE and prefabs. Paths loaded with
 * _is_add_list are recorded so DeleteCinemaResource can release them later. That cleanup skips any
 * path in the permanent lists, which are a snapshot of what the loaders held when GetPermanentList
 * ran.
 */
using CinemaDirector;
using System.Collections.Generic;
using UnityEngine;

public class CinemaUtil
{
    private static List<string> PermanentModelList = new List<string>();
    private static List<string> PermanentSeList = new List<string>();
    private static List<string> CinemaModelList = new List<string>();
    private static List<string> CinemaSeList = new List<string>();

    public static void Init()
    {
        SePlay.cb = EventSe;
        SePlay.cb_stop = EventSeStop;
    }


    /// <summary>
    /// Clamps x to [-800, 800] and y to [-220, 220] and leaves z alone; for example, (950, -300, 5)
    /// becomes (800, -220, 5).
    /// </summary>
    public static Vector3 DamagePositionCorrect(Vector3 pos)
    {
        if (pos.x > 800f)
        {
            pos.x = 800f;
        }
        else if (pos.x < -800f)
        {
            pos.x = -800f;
        }

        if (pos.y > 220f)
        {
            pos.y = 220f;
        }
        else if (pos.y < -220f)
        {
            pos.y = -220f;
        }

        return pos;
    }


    /// <summary>
    /// Clears only the first track bound to this actor's transform.
    /// </summary>
    public static void DetachActor(Cutscene cut, GameObject actor)
    {
        ActorTrackGroup[] actorTracks = cut.GetComponentsInChildren<ActorTrackGroup>();
        foreach (var itr in actorTracks)
        {
            if (itr.Actor == actor.transform)
            {
                itr.Actor = null;
                break;
            }
        }
    }


    private static object EventSe(Cutscene _cut, CinemaDirector.SePlay _se)
    {
        return AudioPlayer.Play("Audio/" + _se.SeId,  100, _se.Volume);
    }

    private static void EventSeStop(object soundPlayer)
    {
        (soundPlayer as Garrimex.Sound.Player).Stop();
    }


    public static void LoadSe(Cutscene _cut, bool _is_add_list = false)
    {
        // A cut without this child path has no SE to load.
        Transform sound_track = _cut.transform.Find("Director Group/Sx Audio Track");
        if (sound_track == null)
        {
            return;
        }
       
        // The loader entry is looked up by the instance's GameObject name, so that name must match
        // the model's load key. Its AutoDelete flag is reused for every SE of the cut.
        BaseLoader model_ld = Loader.Model.FindData(_cut.gameObject.name);
        bool autoDelete = model_ld.AutoDelete;

        SePlay[] se_plays = sound_track.GetComponentsInChildren<SePlay>();
        foreach (var itr in se_plays)
        {
            string path = "Audio/" + itr.SeId;
            AudioPlayer.Load(path, autoDelete);
            if (_is_add_list)
            {
                CinemaSeList.Add(path);
            }
        }
    }


    public static void LoadPrefab(Cutscene _cut, bool _is_add_list = false)
    {
        CinemaPrefabManager prefabMan = _cut.GetComponentInChildren<CinemaPrefabManager>();
        if (prefabMan == null)
        {
            return;
        }
       
        BaseLoader model_ld = Loader.Model.FindData(_cut.gameObject.name);
        bool autoDelete = model_ld.AutoDelete;

        foreach (var itr in prefabMan.prefabData_)
        {
            if (_is_add_list)
            {
                CinemaModelList.Add(itr.AssetsBundlePath);
            }

            // Copies the loop variable so each asynchronous callback acts on its own prefab entry.
            var delegate_data = itr;
            Loader.Model.CreateAsync(itr.AssetsBundlePath, delegate (AssetBundle bundle)
            {
                // Each prefab instance is parented under the prefab manager and set active or
                // inactive as its data says, then its revert data is applied.
                GameObject instance = Loader.Model.CreateInstance(delegate_data.AssetsBundlePath);
                instance.transform.SetParent(prefabMan.gameObject.transform);
                instance.SetActive(delegate_data.Active);

                foreach (CinemaPrefabManager.LinkRevertData revertData in delegate_data.RevertData)
                {
                    revertData.Revert(instance);
                }
            }, autoDelete);
        }
    }


    /// <summary>
    /// Every recorded path not in the permanent snapshot is cleared, and both cinema lists are
    /// emptied either way.
    /// </summary>
    public static void DeleteCinemaResource()
    {
        foreach (var itr in CinemaModelList)
        {
            if (!CheckPermanentModel(itr))
            {
                Loader.Model.Clear(itr);
            }
        }
        foreach (var itr in CinemaSeList)
        {
            if (!CheckPermanentAudio(itr))
            {
                Loader.Audio.Clear(itr);
            }
        }
        CinemaModelList.Clear();
        CinemaSeList.Clear();
    }


    /// <summary>
    /// Appends rather than replaces, so calling it twice without ClearPermanentList duplicates
    /// entries, which Contains tolerates.
    /// </summary>
    public static void GetPermanentList()
    {
        string[] mdl = Loader.Model.GetLoadList();
        if (mdl != null && mdl.Length > 0)
        {
            PermanentModelList.AddRange(mdl);
        }

        string[] aud = Loader.Audio.GetLoadList();
        if (aud != null && aud.Length > 0)
        {
            PermanentSeList.AddRange(aud);
        }
    }

    public static void ClearPermanentList()
    {
        PermanentModelList.Clear();
        PermanentSeList.Clear();
    }

    public static bool CheckPermanentModel(string name)
    {
        return PermanentModelList.Contains(name);
    }

    public static bool CheckPermanentAudio(string name)
    {
        return PermanentSeList.Contains(name);
    }
} 
