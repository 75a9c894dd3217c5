// Stand-in for the publisher's patch launcher (NPatch): the launcher, its handler's callbacks, its status and
// error levels, and the scene component that runs it. A run asks the handler whether to start (again each
// frame while it answers CANCEL), reports its status, and finishes. It finds nothing to download unless a test
// sets downloadSize (then one pack is downloaded and installed, its progress reported) or failWith (the run
// finishes with that error after the check). Nothing is fetched or written.
using System.Collections;
using UnityEngine;

namespace NPatch
{
    public enum ERRORLEVEL
    {
        NO_ERROR,
        HTTPBUILD_ERROR,
        INCREASE_VERSION_ERROR,
        LOCAL_DATA_ERROR,
        CANNOT_BACKUP_CURRENTVERSION_ERROR,
        LOCAL_RESOURCE_NOT_EXIST_0_ERROR,
        FILE_DOWNLOAD_ERROR,
        FILE_HASHKEY_ERROR,
        FILE_HASHKEY_ERROR_SAME_FILESIZE,
        FILEUNCOMPRESS_ERROR,
        FILE_DECRYPT_ERROR,
        FILE_IO_WRITE_ERROR,
        NEW_FILE_WRITE_ERROR,
    }

    /// <summary>Where a run is: its step, and the bytes of the whole patch and of the current pack.</summary>
    public class Status
    {
        public string totalStatus = string.Empty;
        public long totalSize;
        public long totalProcessedSize;
        public long taskSize;
        public long taskProcessedSize;
    }

    /// <summary>What the game hears from a run.</summary>
    public abstract class LauncherHandler
    {
        public abstract Launcher.Task.TaskResult OnCheckStart();
        public abstract void OnProcessAtMainThread(Status patchStatus);
        public abstract void OnStartDownloadPack(string fileName, int order);
        public abstract void OnStartInstallPack(string fileName, int order);
        public abstract void OnFinish(ERRORLEVEL patchErrorLevel, string patchErrorString);
    }

    public class Launcher
    {
        public class Task
        {
            public enum TaskResult { GO, CANCEL }
        }

        private static Launcher _instance;

        public static Launcher Instance
        {
            get { return _instance ?? (_instance = new Launcher()); }
        }

        /// <summary>Test setting: the bytes the patch has to download (0: nothing).</summary>
        public long downloadSize;
        /// <summary>Test setting: the error a run finishes with.</summary>
        public ERRORLEVEL failWith = ERRORLEVEL.NO_ERROR;

        public Status _status = new Status();
        public long LocalResourceVersion = 1;
        public long ResourceFinalVersion = 1;

        internal IEnumerator Run(LauncherHandler handler)
        {
            _status = new Status { totalStatus = "Check", totalSize = downloadSize };
            while (handler.OnCheckStart() != Task.TaskResult.GO)
                yield return null;
            handler.OnProcessAtMainThread(_status);
            yield return null;

            if (failWith != ERRORLEVEL.NO_ERROR)
            {
                handler.OnFinish(failWith, failWith.ToString());
                yield break;
            }

            if (_status.totalSize > 0)
            {
                const string pack = "pack0";
                _status.totalStatus = "Download";
                _status.taskSize = _status.totalSize;
                handler.OnStartDownloadPack(pack, 0);
                for (int half = 1; half <= 2; half++)
                {
                    _status.taskProcessedSize = _status.totalProcessedSize = _status.totalSize * half / 2;
                    handler.OnProcessAtMainThread(_status);
                    yield return null;
                }
                _status.totalStatus = "Install";
                handler.OnStartInstallPack(pack, 0);
                yield return null;
                LocalResourceVersion = ResourceFinalVersion;
            }

            _status.totalStatus = "Finish";
            handler.OnFinish(ERRORLEVEL.NO_ERROR, string.Empty);
        }
    }

    /// <summary>The launcher's scene component: it runs the launcher (LanucherCore) for a handler.</summary>
    public class NPatchLauncherBehaviour : MonoBehaviour
    {
        private static NPatchLauncherBehaviour _instance;

        public static NPatchLauncherBehaviour Instance
        {
            get
            {
                if (_instance == null)
                    _instance = FindObjectOfType<NPatchLauncherBehaviour>();
                return _instance;
            }
        }

        public Launcher LanucherCore
        {
            get { return Launcher.Instance; }
        }

        private Coroutine running;

        /// <summary>Starts a run that reports to the handler, in place of one under way.</summary>
        public void StartLauncher(LauncherHandler handler)
        {
            if (running != null)
                StopCoroutine(running);
            running = StartCoroutine(LanucherCore.Run(handler));
        }
    }
}
