/*
 * Caches asset bundles by name in BaseLoader's shared queue and hands out the
 * RuntimeAnimatorController listed first in a loaded bundle. Create reads and builds a bundle
 * synchronously. The async variants queue an entry whose Load, polled by BaseLoader, claims a
 * reader slot, waits for the bytes, builds the bundle with LoadFromMemoryAsync, then runs the
 * waiting callbacks and frees the slot. Lookups match only Motion entries by name, and Id
 * overloads convert to names through AssetManager.IdToName with DATA_ASSET.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Loader
{
    public class Motion : BaseLoader
    {
        /// <summary>
        /// Callbacks for a pending load, combined through Callback and invoked with the bundle when
        /// Load completes.
        /// </summary>
        private Action<AssetBundle> callback_;
        private AssetBundle bundle_;
        /// <summary>
        /// Asynchronous bundle build, non-null only between receiving the bytes and completion.
        /// </summary>
        private AssetBundleCreateRequest requset_;

        private string name_;

        public Motion()
        {
        }

        /// <summary>
        /// Group passed to AssetManager for every read and name/id conversion of Motion entries; it
        /// starts at -1.
        /// </summary>
        private static int data_asset_ = -1;
        public static int DATA_ASSET { get { return data_asset_; } set { data_asset_ = value; } }

        /// <summary>
        /// A loaded entry returns its bundle, and a pending entry returns null without waiting.
        /// With no entry, it logs a warning, reads and builds the bundle synchronously, and queues
        /// it already marked OK. A null read queues nothing and returns null.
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
                Debug.LogWarning("Loader.Motion: Create Name=" + name + " has been blocked load.");
                var dat = AssetManager.Read(DATA_ASSET, name);
                if (dat != null)
                {
                    find = new Motion();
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
        /// Returns the controller asset itself, loaded from the first asset name the bundle lists;
        /// nothing is instantiated. Returns null when the entry is missing or not loaded.
        /// </summary>
        public static RuntimeAnimatorController CreateInstance(string name)
        {
            var find = FindData(name);
            if (find != null && find.IsLoaded)
            {
                return find.bundle_.LoadAsset<RuntimeAnimatorController>(find.bundle_.GetAllAssetNames()[0]);
            }

            return null;
        }

        public static RuntimeAnimatorController CreateInstance(Id id)
        {
            return CreateInstance(AssetManager.IdToName(DATA_ASSET, id));
        }

        /// <summary>
        /// A new entry keeps callback and is appended. For an existing entry, false for autodelete
        /// or destroy overrides the stored flag, while true never restores one; a loaded entry runs
        /// callback at once, and a pending one queues it. Returns null until the bundle exists.
        /// </summary>
        public static AssetBundle CreateAsync(string name, Action<AssetBundle> callback = null, bool autodelete = true, bool destroy = true)
        {
            var find = FindData(name);
            if (find == null)
            {
                find = new Motion();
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
        /// Same as CreateAsync, except that a new entry is placed by InsertLoader and is polled
        /// earlier than an appended one.
        /// </summary>
        public static AssetBundle CreateInsertAsync(string name, Action<AssetBundle> callback = null, bool autodelete = true, bool destroy = true)
        {
            var find = FindData(name);
            if (find == null)
            {
                find = new Motion();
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
        /// Loaded means a bundle is held, which Status OK does not guarantee.
        /// </summary>
        public override bool IsLoaded { get { return (bundle_ != null); } }

        /// <summary>
        /// Counts pending entries too, not just loaded ones.
        /// </summary>
        public static bool Contains(string name)
        {
            return BaseLoader.Contains(a =>
            {
                if (a is Motion)
                {
                    return (a as Motion).name_ == name;
                }
                return false;
            });
        }

        public static bool Contains(Id id)
        {
            return Contains(AssetManager.IdToName(DATA_ASSET, id));
        }

        /// <summary>
        /// Null both for an unknown name and for an entry still loading.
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
                if (a is Motion)
                {
                    return (a as Motion).name_ == name;
                }
                return false;
            });
        }

        public static void Clear(Id id)
        {
            Clear(AssetManager.IdToName(DATA_ASSET, id));
        }

        /// <summary>
        /// True removes only Motion entries flagged AutoDelete; false removes all Motion entries,
        /// each unloaded through Delete.
        /// </summary>
        public static void Clear(bool autodelete = true)
        {
            if (autodelete)
            {
                BaseLoader.Remove(a =>
                {
                    var model = a as Motion;
                    return (model != null && model.AutoDelete);
                });
            }
            else
            {
                BaseLoader.Remove(a =>
                {
                    return (a is Motion);
                });
            }
        }

        /// <summary>
        /// Adds to any stored delegate instead of replacing it, so every waiting caller is
        /// notified.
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

        public static Motion FindData(string name)
        {
            return BaseLoader.Find(a =>
            {
                if (a is Motion)
                {
                    return (a as Motion).name_ == name;
                }
                return false;
            }) as Motion;
        }
        public static Motion FindData(Id id)
        {
            return FindData(AssetManager.IdToName(DATA_ASSET, id));
        }

        // abstractメソッドの実装
        protected override bool Load()
        {
            // Returns true only while BUSY with the build unfinished, which counts against
            // BaseLoader's limit of eight per pass. Returns false if already loaded, if no slot is
            // free (the entry stays SET for a later pass), and on completion.
            if (!IsLoaded)
            {
                if (Status == STATUS.SET && BaseLoader.IsRead)
                {
                    RNo = BaseLoader.ReadAsync(DATA_ASSET, name_);
                    if (RNo < 0) return false;
                    Status = STATUS.BUSY;
                }
                if (Status == STATUS.BUSY)
                {
                    // Null bytes mean the read is still running; the build request is made only
                    // once.
                    if (requset_ == null)
                    {
                        var dat = BaseLoader.CheckAsync(RNo);
                        if (dat != null)
                        {
                            Size = dat.Length;
                            requset_ = AssetBundle.LoadFromMemoryAsync(dat);
                        }
                    }
                    // Status becomes OK even when no bundle was produced, and the callbacks then
                    // receive null.
                    if (requset_ != null && requset_.isDone)
                    {
                        bundle_ = requset_.assetBundle;
                        if (bundle_ != null) bundle_.name = name_;
                        Status = STATUS.OK;
                        if (callback_ != null)
                        {
                            callback_(bundle_);
                        }

                        // The slot is held until the build finishes and is freed only here.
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
                // Unload(true) destroys the loaded objects too; DestroyOn false unloads only the
                // bundle and keeps the loaded objects.
                if (DestroyOn)
                {
                    bundle_.Unload(true);
                }
                else
                {
                    bundle_.Unload(false);
                }
                bundle_ = null;
            }
        }
    }
}
