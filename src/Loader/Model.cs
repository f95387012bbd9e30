/*
 * Caches asset bundles by name as entries in BaseLoader's shared queue. Create reads and builds a
 * bundle synchronously. CreateAsync and CreateInsertAsync queue an entry whose Load, polled by
 * BaseLoader, claims a reader slot, waits for the bytes, builds the bundle with
 * LoadFromMemoryAsync, then runs the waiting callbacks and frees the slot. Lookups match only
 * Model entries by name, and each Id overload converts to a name through AssetManager.IdToName
 * with DATA_ASSET.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Loader
{
    public class Model : BaseLoader
    {
        /// <summary>
        /// Callbacks for a pending load, combined through Callback and invoked with the bundle when
        /// Load completes.
        /// </summary>
        private Action<AssetBundle> callback_;
        private AssetBundle bundle_;
        /// <summary>
        /// Asynchronous bundle build, started once the reader returns bytes; it is non-null only
        /// from that point until completion.
        /// </summary>
        private AssetBundleCreateRequest requset_;

        private string name_;

        public Model()
        {
        }

        /// <summary>
        /// Group passed to AssetManager for every read and every name/id conversion in this class;
        /// it starts at -1 and is shared by all Model entries.
        /// </summary>
        private static int data_asset_ = -1;
        public static int DATA_ASSET { get { return data_asset_; } set { data_asset_ = value; } }

        /// <summary>
        /// An existing loaded entry returns its bundle, and an existing entry that is still pending
        /// returns null without waiting. With no entry, it logs a warning, reads the bytes
        /// synchronously and builds the bundle at once; AddLoader then sees it loaded and marks it
        /// OK without starting a run. If the read yields null, nothing is queued and null is
        /// returned.
        /// </summary>
        public static AssetBundle Create(string name, bool autodelete = true, bool destroy = true)
        {
            var find = FindData(name);
            if (find != null)
            {
                if (find.IsLoaded)
                {
                    return find.bundle_;
                }
            }
            else
            {
                Debug.LogWarning("Loader.Model: Create Name=" + name + " has been blocked load.");
                var dat = AssetManager.Read(DATA_ASSET, name);
                if (dat != null)
                {
                    find = new Model();
                    find.AutoDelete = autodelete;
                    find.DestroyOn = destroy;
                    find.name_ = name;
                    find.Size = dat.Length;
                    find.bundle_ = AssetBundle.LoadFromMemory(dat);
                    find.bundle_.name = name;
                    BaseLoader.AddLoader(find);

                    return find.bundle_;
                }
            }
            return null;
        }

        public static AssetBundle Create(Id id, bool autodelete = true, bool destroy = true)
        {
            return Create(AssetManager.IdToName(DATA_ASSET, id), autodelete, destroy);
        }

        /// <summary>
        /// Instantiates the first asset the bundle lists, loaded as a GameObject, and renames the
        /// clone to the lookup name. Returns null when the entry is missing or not yet loaded.
        /// </summary>
        public static GameObject CreateInstance(string name)
        {
            var find = FindData(name);
            if (find != null && find.IsLoaded)
            {
                var obj = GameObject.Instantiate<GameObject>(find.bundle_.LoadAsset<GameObject>(find.bundle_.GetAllAssetNames()[0]));
                obj.name = name;
                return obj;
            }

            return null;
        }

        /// <summary>
        /// Replaces each shader reference with what Shader.Find returns for the same shader name.
        /// This covers every renderer material, the Bloom effect's four shaders, the XWeaponTrail
        /// material and the TrailRenderer material, and then repeats for each child transform so
        /// the whole hierarchy is covered.
        /// </summary>
        private static void ShaderSet(GameObject gobj)
        {
            var lds = gobj.GetComponents<Renderer>();
            foreach (var ld in lds)
            {
                var mts = ld.materials;
                if (mts == null) continue;
                foreach (var mt in mts)
                {
                    mt.shader = Shader.Find(mt.shader.name);
                }
            }
            var bloom = gobj.GetComponent<UnityStandardAssets.ImageEffects.Bloom>();
            if (bloom != null)
            {
                bloom.screenBlendShader = Shader.Find(bloom.screenBlendShader.name);
                bloom.lensFlareShader = Shader.Find(bloom.lensFlareShader.name);
                bloom.blurAndFlaresShader = Shader.Find(bloom.blurAndFlaresShader.name);
                bloom.brightPassFilterShader = Shader.Find(bloom.brightPassFilterShader.name);
            }
            var trails = gobj.GetComponent<Xft.XWeaponTrail>();
            if (trails != null)
            {
                trails.MyMaterial.shader = Shader.Find(trails.MyMaterial.shader.name);
            }
            var tr = gobj.GetComponent<TrailRenderer>();
            if (tr != null)
            {
                var mat = tr.material;
                mat.shader = Shader.Find(mat.shader.name);
            }
            foreach (Transform tsf in gobj.transform)
            {
                ShaderSet(tsf.gameObject);
            }
        }

        public static GameObject CreateInstance(Id id)
        {
            return CreateInstance(AssetManager.IdToName(DATA_ASSET, id));
        }

        /// <summary>
        /// A new entry stores callback directly and is appended to the queue. For an existing
        /// entry, false for autodelete or destroy overrides the stored flag, but true never turns
        /// one back on. A loaded entry runs the callback immediately, and a pending one adds it to
        /// those waiting. The return value is null until the bundle exists, so callers that need it
        /// later rely on the callback.
        /// </summary>
        public static AssetBundle CreateAsync(string name, Action<AssetBundle> callback = null, bool autodelete = true, bool destroy = true)
        {
            var find = FindData(name);
            if (find == null)
            {
                find = new Model();
                find.AutoDelete = autodelete;
                find.DestroyOn = destroy;
                find.name_ = name;
                find.Size = 0;
                find.bundle_ = null;
                find.callback_ = callback;
                BaseLoader.AddLoader(find);
            }
            else
            {
                if (!autodelete) find.AutoDelete = autodelete;
                if (!destroy) find.DestroyOn = destroy;
                if (find.IsLoaded)
                {
                    if (callback != null) callback(find.Value);
                }
                else
                {
                    find.Callback = callback;
                }
            }
            return find.Value;
        }

        public static AssetBundle CreateAsync(Id id, Action<AssetBundle> callback = null, bool autodelete = true, bool destroy = true)
        {
            return CreateAsync(AssetManager.IdToName(DATA_ASSET, id), callback, autodelete, destroy);
        }

        /// <summary>
        /// Same as CreateAsync, except that a new entry goes through InsertLoader and is polled
        /// earlier than an appended entry would be.
        /// </summary>
        public static AssetBundle CreateInsertAsync(string name, Action<AssetBundle> callback = null, bool autodelete = true, bool destroy = true)
        {
            var find = FindData(name);
            if (find == null)
            {
                find = new Model();
                find.AutoDelete = autodelete;
                find.DestroyOn = destroy;
                find.name_ = name;
                find.Size = 0;
                find.bundle_ = null;
                find.callback_ = callback;
                BaseLoader.InsertLoader(find);
            }
            else
            {
                if (!autodelete) find.AutoDelete = autodelete;
                if (!destroy) find.DestroyOn = destroy;
                if (find.IsLoaded)
                {
                    if (callback != null) callback(find.Value);
                }
                else
                {
                    find.Callback = callback;
                }
            }
            return find.Value;
        }

        /// <summary>
        /// Loaded means a bundle is held; Load can set Status to OK without one.
        /// </summary>
        public override bool IsLoaded { get { return (bundle_ != null); } }

        /// <summary>
        /// True for any Model entry with this name, whether it is loaded or still pending.
        /// </summary>
        public static bool Contains(string name)
        {
            return BaseLoader.Contains(a =>
            {
                if (a is Model)
                {
                    return (a as Model).name_ == name;
                }
                return false;
            });
        }

        public static bool Contains(Id id)
        {
            return Contains(AssetManager.IdToName(DATA_ASSET, id));
        }

        /// <summary>
        /// Null both when no entry exists and when the entry is still loading.
        /// </summary>
        public static AssetBundle Find(string name)
        {
            var model = FindData(name);
            return (model == null) ? null : model.Value;
        }

        public static AssetBundle Find(Id id)
        {
            var model = FindData(id);
            return (model == null) ? null : model.Value;
        }

        public AssetBundle Value { get { return bundle_; } }

        public static void Clear(string name)
        {
            BaseLoader.Remove(a =>
            {
                if (a is Model)
                {
                    return (a as Model).name_ == name;
                }
                return false;
            });
        }

        public static void Clear(Id id)
        {
            Clear(AssetManager.IdToName(DATA_ASSET, id));
        }

        /// <summary>
        /// True removes only Model entries flagged AutoDelete; false removes every Model entry.
        /// Each removed entry is unloaded through Delete.
        /// </summary>
        public static void Clear(bool autodelete = true)
        {
            if (autodelete)
            {
                BaseLoader.Remove(a =>
                {
                    var model = a as Model;
                    return (model != null && model.AutoDelete);
                });
            }
            else
            {
                BaseLoader.Remove(a =>
                {
                    return (a is Model);
                });
            }
        }

        /// <summary>
        /// Setting adds the delegate to any already stored rather than replacing it, so every
        /// caller waiting on a pending load is notified.
        /// </summary>
        public Action<AssetBundle> Callback
        {
            get { return callback_; }
            set
            {
                if (callback_ == null)
                {
                    callback_ = value;
                }
                else
                {
                    callback_ += value;
                }
            }
        }

        public static Model FindData(string name)
        {
            return BaseLoader.Find(a =>
            {
                if (a is Model)
                {
                    return (a as Model).name_ == name;
                }
                return false;
            }) as Model;
        }
        public static Model FindData(Id id)
        {
            return FindData(AssetManager.IdToName(DATA_ASSET, id));
        }

        /// <summary>
        /// Names of every Model entry in queue order, including entries not yet loaded.
        /// </summary>
        public static string[] GetLoadList()
        {
            var loads = BaseLoader.GetLoadList(a =>
            {
                return (a is Model);
            });

            var list = new string[loads.Length];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = (loads[i] as Model).name_;
            }
            return list;
        }

        // abstractメソッドの実装
        protected override bool Load()
        {
            // Returns true only while the entry is BUSY and its bundle build has not finished.
            // Returns false when the bundle is already loaded, when no reader slot is free (the
            // entry stays SET and retries on a later pass), and on the pass that completes.
            if (!IsLoaded)
            {
                // Claiming a slot and polling it happen in the same pass, so bytes that are ready
                // at once move on without waiting a pass.
                if (Status == STATUS.SET && BaseLoader.IsRead)
                {
                    RNo = BaseLoader.ReadAsync(DATA_ASSET, name_);
                    if (RNo < 0) return false;
                    Status = STATUS.BUSY;
                }
                if (Status == STATUS.BUSY)
                {
                    if (requset_ == null)
                    {
                        // Null from the reader means the bytes are not ready. The request is
                        // created once, and this step is skipped after that.
                        var dat = BaseLoader.CheckAsync(RNo);
                        if (dat != null)
                        {
                            Size = dat.Length;
                            requset_ = AssetBundle.LoadFromMemoryAsync(dat);
                        }
                    }
                    // On completion the status becomes OK even if no bundle was produced, and the
                    // callbacks then receive null.
                    if (requset_ != null && requset_.isDone)
                    {
                        bundle_ = requset_.assetBundle;
                        if (bundle_ != null) bundle_.name = name_;
                        Status = STATUS.OK;
                        if (callback_ != null)
                        {
                            callback_(bundle_);
                        }

                        // The slot stays claimed until the bundle build is done, so reads and
                        // builds in flight across all loader types never exceed the four slots.
                        requset_ = null;
                        BaseLoader.ReadClear(RNo);
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }
        protected override void Delete()
        {
            if (bundle_ != null)
            {
                // Unload(true) also destroys the objects loaded from this bundle; with DestroyOn
                // false the bundle is unloaded but those objects are kept.
                if (DestroyOn)
                {
                    bundle_.Unload(true);
                }
                else
                {
                    bundle_.Unload(false);
                }
                // Dropping the reference makes IsLoaded false for this entry.
                bundle_ = null;
            }
        }
    }
}
