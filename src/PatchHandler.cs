/*
 * Handles the patch launcher's callbacks for the title screen. It gates the start of a patch on
 * free storage and a Wi-Fi check, and relays progress and the download and install phases to
 * PatchGUI. On finish, it either ends the patch or shows a retry prompt whose handler may wipe
 * local resources first. The storage and connection prompts are asynchronous, so OnCheckStart
 * cancels while one is open. The message-box callbacks then change the mode fields that decide the
 * next check.
 */
using UnityEngine;
using NPatch;
using System;
using System.IO;

internal class PatchHandler : NPatch.LauncherHandler
{
    /// <summary>
    /// errorLevel, errorString and status keep the last values the launcher reported so other code
    /// can read them.
    /// </summary>
    public ERRORLEVEL errorLevel = ERRORLEVEL.NO_ERROR;
    public string totalStatus = string.Empty;
    public long totalProcessPercentage = 0;
    public long taskProcessPercentage = 0;
    public Status status = null;

	public string errorString = string.Empty;
    /// <summary>
    /// Moves from None to ShowMessageBoxForConnection when the mobile-data prompt is shown, and to
    /// ConnectedToMobile once it is answered. ConnectedToWifi is never assigned in this class.
    /// </summary>
    private WIfiConnectionConfirmMode wIfiConnectionConfirmMode = WIfiConnectionConfirmMode.None;
	private Boolean storageCheckConfirmMode = false;

    enum WIfiConnectionConfirmMode
    {
        None,
        ConnectedToWifi,
        ShowMessageBoxForConnection,
        ConnectedToMobile
    }

	public bool IsShowMessageBoxForConnection()
	{
		if( wIfiConnectionConfirmMode == WIfiConnectionConfirmMode.ShowMessageBoxForConnection)
		{
			return true;
		}
		
		return false;
	}

    public override NPatch.Launcher.Task.TaskResult OnCheckStart()
    {
        // storage 확인
        long freeSpace = HWChecker.Instance.FreeSpaceAsMegaByte;
        // Bytes are converted to megabytes by integer division, so 524288000 bytes gives a 500 MB
        // need and any remainder is dropped.
        long needSpace = Launcher.Instance._status.totalSize / 1048576;

		// While the storage prompt is open, every check cancels. OnStorageCheckMessageBox clears
		// the flag so the next check measures again.
		if( storageCheckConfirmMode == true )
		{
			return NPatch.Launcher.Task.TaskResult.CANCEL;
		}

        if (freeSpace < needSpace && storageCheckConfirmMode == false)
        {
            // With 300 MB free and 500 MB needed, the message reports 200 MB missing.
            int insufficientSpace = (int)(needSpace - freeSpace);
            string message = string.Format(StringTableDefineManager.GetString(ClientMessageDefine.Patch_ERR_LACKOFFREESPACE), insufficientSpace);
            AlarmManager.instance.AlarmClientMessage(message, OnStorageCheckMessageBox, false);

			storageCheckConfirmMode = true;

            return NPatch.Launcher.Task.TaskResult.CANCEL;
        }



        // Wifi 확인.
        if (HWChecker.Instance.IsWifiConnection || wIfiConnectionConfirmMode == WIfiConnectionConfirmMode.ConnectedToMobile)
        {
            return NPatch.Launcher.Task.TaskResult.GO;
        }

        if (wIfiConnectionConfirmMode == WIfiConnectionConfirmMode.None)
        {
            wIfiConnectionConfirmMode = WIfiConnectionConfirmMode.ShowMessageBoxForConnection;
            AlarmManager.instance.AlarmClientMessage(StringTableDefineManager.GetString(ClientMessageDefine.InternetConnectionIsNotWifi), OnWifiConnectionMessageBox, false);
            return NPatch.Launcher.Task.TaskResult.CANCEL;
        }

        // Reached while the Wi-Fi prompt is still open, so repeated checks cancel without showing
        // it again.
        return NPatch.Launcher.Task.TaskResult.CANCEL;
    }

    void OnWifiConnectionMessageBox(MessageBoxResult result)
    {
        // Any answer, not only OK, allows patching over the mobile connection.
        wIfiConnectionConfirmMode = WIfiConnectionConfirmMode.ConnectedToMobile;
    }

	void OnStorageCheckMessageBox(MessageBoxResult result)
	{
		storageCheckConfirmMode = false;
	}

    public override void OnProcessAtMainThread(Status patchStatus)
    {
        status = patchStatus;

        totalStatus = status.totalStatus;

        // Both sizes must be non-zero to avoid dividing by zero; otherwise no progress is shown.
        // With 250 of 1000 bytes done, 25 percent becomes 0.25 on the progress bar.
        if (status.totalSize != 0 && status.taskSize != 0)
        {
            totalProcessPercentage = (status.totalProcessedSize * 100) / status.totalSize;
            taskProcessPercentage = (status.taskProcessedSize * 100) / status.taskSize;

            PatchGUI uiPatchGUI = TitleSceneManager.instance.uiPatchGUI;
            uiPatchGUI.SetPatchProgressPercentage((float)taskProcessPercentage * 0.01f, (float)totalProcessPercentage * 0.01f);
        }
    }

    public override void OnStartDownloadPack(string fileName, int order)
    {
        PatchGUI uiPatchGUI = TitleSceneManager.instance.uiPatchGUI;
        uiPatchGUI.SetPatchMode(PatchGUI.PatchMode.Download);
    }

    public override void OnStartInstallPack(string fileName, int order)
    {
        PatchGUI uiPatchGUI = TitleSceneManager.instance.uiPatchGUI;
        uiPatchGUI.SetPatchMode(PatchGUI.PatchMode.Install);
    }

    private bool DeleteDirectory(string path, int retry)
    {
        // Tries up to retry times and retries only on IOException. A missing folder counts as
        // success, other exceptions propagate, and a retry of zero or less returns false without
        // trying.
        while (retry > 0)
        {
            try
            {
                Directory.Delete(path, true);
            }
            // 폴더가 없을 땐 성공
            catch (DirectoryNotFoundException)
            {
                return true;
            }
            catch (IOException)
            {
                retry--;
                continue;
            }

            return true;
        }
        return false;
    }

    private void RestartPatch()
    {
        PatchGUI uiPatchGUI = TitleSceneManager.instance.uiPatchGUI;
        uiPatchGUI.ReadyPatch();
    }

    public void OnAcceptRetryPatchAfterRemove(MessageBoxResult result)
    {
        if (result.resultType == MessageBoxResultType.OK)
        {
            try
            {
                string jsonFilePath = Global.defaultDataPath + "/Resources/NPatchLog.txt";

                string backupFilePath = Global.defaultDataPath + string.Format("/NPatchLog-{0}.txt", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // The launcher log is copied to a timestamped file before the folder holding it is
                // deleted. Any failure, such as a missing log, is ignored so the wipe still
                // happens.
                File.Copy(jsonFilePath, backupFilePath);
            }
            catch (Exception)
            {
            }

            string path = Global.defaultDataPath + "/Resources/";
            // The delete result is not checked; the patch restarts either way.
            DeleteDirectory(path, 5);
            RestartPatch();
        }
    }

    public void OnAcceptRetryPatch(MessageBoxResult result)
    {
        if (result.resultType == MessageBoxResultType.OK)
        {
            RestartPatch();
        }
    }

    public override void OnFinish(ERRORLEVEL patchErrorLevel, string patchErrorString)
    {
        errorLevel = patchErrorLevel;
        errorString = patchErrorString;


        if (errorLevel != ERRORLEVEL.NO_ERROR)
        {
            MessageBoxData.DelegateResultHanlder handler = null;


            // Update일 경우 로컬의 Resource를 지운 후 다시 진행한다.
            if (errorLevel == ERRORLEVEL.INCREASE_VERSION_ERROR ||
                errorLevel == ERRORLEVEL.LOCAL_DATA_ERROR ||
                errorLevel == ERRORLEVEL.CANNOT_BACKUP_CURRENTVERSION_ERROR ||
				errorLevel == ERRORLEVEL.LOCAL_RESOURCE_NOT_EXIST_0_ERROR)
            {
                handler = OnAcceptRetryPatchAfterRemove;
            }
            else if (errorLevel == ERRORLEVEL.FILE_DOWNLOAD_ERROR ||
                errorLevel == ERRORLEVEL.FILE_HASHKEY_ERROR ||
                errorLevel == ERRORLEVEL.FILE_HASHKEY_ERROR_SAME_FILESIZE ||
                errorLevel == ERRORLEVEL.FILEUNCOMPRESS_ERROR ||
                errorLevel == ERRORLEVEL.FILE_DECRYPT_ERROR ||
                errorLevel == ERRORLEVEL.FILE_IO_WRITE_ERROR ||
                errorLevel == ERRORLEVEL.NEW_FILE_WRITE_ERROR
                )
            {
                handler = OnAcceptRetryPatch;
            }
            // HTTP ERROR 대응.
            else if (errorLevel == ERRORLEVEL.HTTPBUILD_ERROR)
            {
                try
                {
                    int lVersion = (int)NPatchLauncherBehaviour.Instance.LanucherCore.LocalResourceVersion;
                    int sVersion = (int)NPatchLauncherBehaviour.Instance.LanucherCore.ResourceFinalVersion;
                    // This is the local version minus the final server version. For example, local
                    // 12 and final 11 gives 1, which ends the patch as successful without a
                    // prompt.
                    int version = (lVersion - sVersion);

                    // 1개차이면 그냥 End 처리.
                    if (version == 1)
                    {
                        PatchGUI uiPatchGUI = TitleSceneManager.instance.uiPatchGUI;
                        uiPatchGUI.EndPatch(true);

                        return;
                    }
                    else
                    {
                        handler = OnAcceptRetryPatchAfterRemove;
                    }
                }
                catch (Exception)
                {
                    // If reading the versions throws, the error is handled the same way as a
                    // version mismatch.
                    handler = OnAcceptRetryPatchAfterRemove;
                }
            }

            // Errors that match none of the branches reach this point with the handler still null.
            PatchGUI uiPatchGUI_ = TitleSceneManager.instance.uiPatchGUI;
            uiPatchGUI_.ShowPatchRetryMessageBox(errorLevel, handler);
        }
        else
        {
            PatchGUI uiPatchGUI = TitleSceneManager.instance.uiPatchGUI;
            uiPatchGUI.EndPatch(true);
        }
    }
}
