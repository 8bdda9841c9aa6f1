// The game's two scenes, as the Unity player would load them: what each holds, made of the
// project's own components. Level 0 is the title, level 1 "GameRun". The level's sprites are
// blank placeholders with no atlas.
using UnityEngine;

public static class Levels
{
    static readonly float[] KeysPos = { -342f, -246f, -148f, -51f, 48f, 145f, 243f, 341f };

    public static void Register()
    {
        Player.Register(0, "Title", BuildTitle);
        Player.Register(1, "GameRun", BuildGameRun);
    }

    static GameObject Add(string name, float x, float y, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    /// <summary>One world unit a pixel: orthographicSize 300 on a 600-pixel-high screen.</summary>
    static void AddCameraAndDirector()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>().orthographicSize = 300f;
        camera.AddComponent<Resolution>();
        new GameObject("Director").AddComponent<Director>();
    }

    static void BuildTitle()
    {
        AddCameraAndDirector();
        new GameObject("Quit").AddComponent<Quit>();
        new GameObject("RegisterCheck").AddComponent<RegisterCheck>();
        GameObject language = new GameObject("AppLanguage");
        language.AddComponent<AppLanguage>();
        Add("en", 0f, 150f, language.transform);
        Add("es", 0f, 150f, language.transform);
        GameObject onStart = new GameObject("OnStart");
        onStart.AddComponent<OnStart>();
        Add("splash", 0f, 0f, onStart.transform).AddComponent<exSprite>();
        for (int i = 0; i < 3; i++)
        {
            GameObject button = Add("Button" + i, -250f + 250f * i, -150f);
            button.AddComponent<exSprite>();
            button.AddComponent<BoxCollider>().size = new Vector3(200f, 80f, 1f);
            button.AddComponent<Button>().WhichButton = i;
        }
    }

    /// <summary>Prefabs lie under an inactive object, so they do not run.</summary>
    static void BuildGameRun()
    {
        AddCameraAndDirector();
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        exSprite keyDown = Add("KeyDown", 0f, 0f, prefabs.transform).AddComponent<exSprite>();
        GameObject note = Add("Note", 0f, 0f, prefabs.transform);
        note.AddComponent<exSprite>();
        exSpriteAnimation notes = note.AddComponent<exSpriteAnimation>();
        for (int i = 1; i <= 8; i++)
        {
            exSpriteAnimClip clip = ScriptableObject.CreateInstance<exSpriteAnimClip>();
            clip.name = "Note0" + i;
            clip.length = 1f;
            notes.AddAnimation(clip);
        }
        note.AddComponent<NoteMove>();

        GameObject keyboard = new GameObject("Keyboard");
        keyboard.AddComponent<exSprite>();
        KeyUpdate keyUpdate = new GameObject("KeyUpdate").AddComponent<KeyUpdate>();
        keyUpdate.Key = keyDown;
        keyUpdate.Notes = notes;
        keyUpdate.Numbers = new exSprite[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject key = Add("Key" + (i + 1), KeysPos[i], -209f, keyboard.transform);
            // Key's own BoxCollider is 1 by 1, so the scale makes it cover the key.
            key.transform.localScale = new Vector3(90f, 160f, 1f);
            key.AddComponent<Key>().WhichKey = i + 1;
            keyUpdate.Numbers[i] = Add("Number" + (i + 1), KeysPos[i], -100f, keyboard.transform).AddComponent<exSprite>();
        }
        new GameObject("FFadeIn").AddComponent<FFadeIn>().LevelObject = new GameObject[] { keyboard };
    }
}
