/*
 * Hides the game UI canvas when the game status turns to going back to the main menu, and shows it
 * again when the main menu status arrives. The canvas is found by tag on first use and cached.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;

public class GameUIService : GameUIServiceBase {

    private Canvas _gameUICanvas;
    public Canvas GameUICanvas
    {
        get
        {
            // Returns null while no object tagged GameUICanvas exists, and the lookup repeats
            // until one does. Unity's overloaded == also treats a destroyed canvas as null, so the
            // canvas is found again.
            if(_gameUICanvas == null)
            {
                var canvasGo = GameObject.FindWithTag("GameUICanvas");
                if(canvasGo == null)
                {
                    return null;
                }
                _gameUICanvas = canvasGo.GetComponent<Canvas>();
            }
            return _gameUICanvas;
        }
    }

    public override void Setup()
    {
        base.Setup();
        
        OnEvent<GameStatusChangedEvent>()
            .Where(a => a.Status == GameStatus.GameToMainMenu)
            .Subscribe(_ =>
            {
                GameUICanvas.enabled = false;
            })
            .DisposeWith(this);

        OnEvent<GameStatusChangedEvent>()
            .Where(a => a.Status == GameStatus.MainMenu)
            .Subscribe(_ =>
            {
                var canvas = GameUICanvas;
                if(canvas != null)
                {
                    canvas.enabled = true;
                }
            })
            .DisposeWith(this);
    }
}
