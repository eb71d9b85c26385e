/*
 * Service locator: static properties expose the serialized Model, View, Controller and
 * SoundManager through Instance from the Singleton base, and Start initializes them.
 */
using UnityEngine;

public class Core : Singleton<Core>
{
    [SerializeField] private Model        _model;
    [SerializeField] private View         _view;
    [SerializeField] private Controller   _controller;
    [SerializeField] private SoundManager _soundManager;

    public static Model Model {
        get { return Instance._model; }
    }

    public static View View {
        get { return Instance._view; }
    }

    public static Controller Controller {
        get { return Instance._controller; }
    }

    public static SoundManager SoundManager {
        get { return Instance._soundManager; }
    }

    void Start()
    {
        // Model goes first so its question pool, score and counter exist before the others' Init
        // runs.
        Model.Init();
        View.Init();
        Controller.Init();
        SoundManager.Init();
    }
}
