/*
 * Debug panel whose three buttons are wired in Bind: saving all data, resetting all data in debug
 * mode, and clearing encrypted storage.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;

public class DataDebugUIView : DataDebugUIViewBase
{
    #region Property
    public Button btnGameDataSave;
    public Button btnGameDataReset;
    public Button btnEncrytedStorageReset;
    #endregion

    #region Overrides
    public override void Bind()
    {
        base.Bind();

        // Commands
        this.BindButtonToHandler(btnGameDataSave, OnGameDataSaveClicked);
        this.BindButtonToHandler(btnGameDataReset, OnGameDataResetClicked);
        this.BindButtonToHandler(btnEncrytedStorageReset, OnEncrytedStorageResetClicked);
    }
    #endregion

    #region Private
    private void OnGameDataSaveClicked()
    {
        var cmdSaveData = new SaveAllDataCommand();
        Publish(cmdSaveData);
    }

    private void OnGameDataResetClicked()
    {
        var cmdResetData = new ResetAllDataCommand();
        // Marks the reset as coming from the debug panel.
        cmdResetData.DebugMode = true;
        Publish(cmdResetData);
    }

    private void OnEncrytedStorageResetClicked()
    {
        // Clears storage directly through the singleton, without publishing a command.
        EncryptedStorage.Instance.ClearStorage();
    }
    #endregion
}
