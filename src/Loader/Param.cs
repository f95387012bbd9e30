/*
 * Caches raw byte arrays by name in BaseLoader's shared queue, with no bundle step. Create reads
 * the bytes synchronously. CreateAsync and CreateInsertAsync queue an entry whose Load claims a
 * reader slot and keeps the bytes from CheckAsync as the final value, then runs the waiting
 * callbacks and frees the slot. Delete only drops the array.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Loader
{
    public class Param : BaseLoader
    {
        /// <summary>
        /// Callbacks waiting on a pending load, run with the bytes once they arrive.
        /// </summary>
        private Action<byte[]> callback_;
        /// <summary>
        /// The bytes as returned by the read; non-null exactly when the entry is loaded.
        /// </summary>
        private byte[] data_;

        private string name_;

        public Param()
        {
        }

        /// <summary>
        /// Group passed to AssetManager for every read and name/id conversion of Param entries; it
        /// starts at -1.
        /// </summary>
        private static int data_asset_ = -1;
        public static int DATA_ASSET { get { return data_asset_; } set { data_asset_ = value; } }

        /// <summary>
        /// Returns the cached array of a loaded entry, or null for one still pending. With no
        /// entry, it logs a warning, reads synchronously and queues the result already marked OK;
        /// the array returned is the one held in the cache.
        /// </summary>
        public static byte[] Create(string name, bool autodelete = true)
        {
            var find = FindData(name);
            if (find != null)
            {
                if (find.IsLoaded)
                {
                    return find.data_;
                }
            }
            else
            {
                Debug.LogWarning("Loader.Param: Create Name=" + name + " has been blocked load.");
                var dat = AssetManager.Read(DATA_ASSET, name);
                if (dat != null)
                {
                    find = new Param();
                    find.AutoDelete = autodelete;
                    find.name_ = name;
                    find.Size = dat.Length;
                    find.data_ = dat;
                    BaseLoader.AddLoader(find);

                    return find.data_;
                }
            }
            return null;
        }

        public static byte[] Create(Id id, bool autodelete = true)
        {
            return Create(AssetManager.IdToName(DATA_ASSET, id), autodelete);
        }

        /// <summary>
        /// A new entry keeps callback and is appended. For an existing entry, autodelete false
        /// overrides the flag but true never restores it; a loaded entry runs callback at once, and
        /// a pending one queues it. Returns null until the bytes arrive.
        /// </summary>
        public static byte[] CreateAsync(string name, Action<byte[]> callback = null, bool autodelete = true)
        {
            var find = FindData(name);
            if (find == null)
            {
                find = new Param();
                find.AutoDelete = autodelete;
                find.name_ = name;
                find.Size = 0;
                find.data_ = null;
                find.callback_ = callback;
                BaseLoader.AddLoader(find);
            }
            else
            {
                if (!autodelete) find.AutoDelete = autodelete;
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

        public static byte[] CreateAsync(Id id, Action<byte[]> callback = null, bool autodelete = true)
        {
            return CreateAsync(AssetManager.IdToName(DATA_ASSET, id), callback, autodelete);
        }

        /// <summary>
        /// Same as CreateAsync, except that a new entry is placed by InsertLoader and is polled
        /// sooner than an appended one.
        /// </summary>
        public static byte[] CreateInsertAsync(string name, Action<byte[]> callback = null, bool autodelete = true)
        {
            var find = FindData(name);
            if (find == null)
            {
                find = new Param();
                find.AutoDelete = autodelete;
                find.name_ = name;
                find.Size = 0;
                find.data_ = null;
                find.callback_ = callback;
                BaseLoader.InsertLoader(find);
            }
            else
            {
                if (!autodelete) find.AutoDelete = autodelete;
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

        public override bool IsLoaded { get { return (data_ != null); } }

        public static bool Contains(string name)
        {
            return BaseLoader.Contains(a =>
            {
                if (a is Param)
                {
                    return (a as Param).name_ == name;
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
        public static byte[] Find(string name)
        {
            var model = FindData(name);
            return (model == null) ? null : model.Value;
        }

        public static byte[] Find(Id id)
        {
            var model = FindData(id);
            return (model == null) ? null : model.Value;
        }

        public byte[] Value { get { return data_; } }

        public static void Clear(string name)
        {
            BaseLoader.Remove(a =>
            {
                if (a is Param)
                {
                    return (a as Param).name_ == name;
                }
                return false;
            });
        }

        public static void Clear(Id id)
        {
            Clear(AssetManager.IdToName(DATA_ASSET, id));
        }

        /// <summary>
        /// True removes only Param entries flagged AutoDelete; false removes every Param entry.
        /// </summary>
        public static void Clear(bool autodelete = true)
        {
            if (autodelete)
            {
                BaseLoader.Remove(a =>
                {
                    var param = a as Param;
                    return (param != null && param.AutoDelete);
                });
            }
            else
            {
                BaseLoader.Remove(a =>
                {
                    return (a is Param);
                });
            }
        }

        /// <summary>
        /// Adds to any stored delegate rather than replacing it, so every waiting caller is
        /// notified.
        /// </summary>
        public Action<byte[]> Callback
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

        public static Param FindData(string name)
        {
            return BaseLoader.Find(a =>
            {
                if (a is Param)
                {
                    return (a as Param).name_ == name;
                }
                return false;
            }) as Param;
        }
        public static Param FindData(Id id)
        {
            return FindData(AssetManager.IdToName(DATA_ASSET, id));
        }

        // abstractメソッドの実装
        protected override bool Load()
        {
            // Returns true while the bytes are awaited, which counts against BaseLoader's limit of
            // eight per pass. Returns false if already loaded, if no slot is free (the entry stays
            // SET for a later pass), and on the pass that receives the bytes.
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
                    // Null means the read is still running; any non-null array, even an empty one,
                    // completes the load.
                    var dat = BaseLoader.CheckAsync(RNo);
                    if (dat != null)
                    {
                        Size = dat.Length;
                        data_ = dat;
                        Status = STATUS.OK;
                        if (callback_ != null)
                        {
                            callback_(dat);
                        }
                        // The slot is freed right after the callbacks run, so a following
                        // ReadAsync can reuse it.
                        BaseLoader.ReadClear(RNo);
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Only the reference is dropped, which makes IsLoaded false.
        /// </summary>
        protected override void Delete()
        {
            if (data_ != null)
            {
                data_ = null;
            }
        }
    }
}
