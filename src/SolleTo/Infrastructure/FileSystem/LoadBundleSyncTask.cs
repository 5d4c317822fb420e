/*
 * Loads a file's asset bundle synchronously when Start is called, timing the load when bundle
 * profiling is on. It stores the bundle on the file holder, marks the task loaded and then fires
 * the loaded notification.
 */
using UnityEngine;
using SolleTo.Utils;

namespace SolleTo.Infrastructure.FileSystem
{
    public class LoadBundleSyncTask : LoadFileTask
    {
        string address_;

        public LoadBundleSyncTask(FileHolder file): base(file)
        {
            file.fileGetter = this;
            // Uses the remote URL only for streaming-assets files outside the editor; every other
            // case reads the absolute local file name.
            address_ = !(file.args.isStreamingAssets && !CompileConstants.EDITOR) ? file.args.absoulteLocalFileName : file.args.remoteUrl;
        }

        public override void Start()
        {
            if (DeveloperSettings.profileBundles)
            {
                // Creates the timing account once per file, so repeated loads of the same file add
                // to one average.
                if (File.loadAccount == null)
                {
                    File.loadAccount = new AverageDurationAccount();
                    File.loadAccount.name = "Bundle load " + File.args.fileUrl;
                }

                File.loadAccount.Start();
                Load();
                File.loadAccount.End(null);
            }
            else
            {
                Load();
            }

            // Runs after either branch, so listeners are notified whether or not profiling ran.
            InvokeLoaded();
        }

        void Load()
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(address_);
            State = Infrastructure.FileSystem.LoadState.Loaded;
            File.loadedAssetBundle = bundle;
        }

        public override void UnityUpdate()
        {
        }
    }
}
