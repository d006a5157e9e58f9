// The host's stand-in for the game's prefabs and Resources folder: blank placeholder objects and clips,
// made once per run as prefab assets outside any scene.
using UnityEngine;

/// <summary>
/// Builds every prefab and Resources entry that the scenes use. Load must run before a scene is
/// built, because GarageScene and RaceScene read Cars, AICars and AddTime.
/// </summary>
static class Assets
{
    public static GameObject[] Cars;
    public static CarAI[] AICars;
    public static GameObject AddTime;

    public static void Load()
    {
        // There is one player car for each entry in GameData.carName, so a car id indexes both
        // this array and the GameData tables.
        Cars = new GameObject[GameData.carName.Length];
        for (int i = 0; i < Cars.Length; i++) Cars[i] = Car("Car" + i);

        AICars = new CarAI[3];
        for (int i = 0; i < AICars.Length; i++)
            AICars[i] = Prefab("AICar" + i, "AI").AddComponent<CarAI>();

        // Prop0 to Prop2 carry TriggerProp types 0 to 2, and they are registered in Resources
        // under those same names.
        for (int i = 0; i < 3; i++)
        {
            var prop = Prefab("Prop" + i, "Prop");
            prop.AddComponent<TriggerProp>().type = i;
            Resources.Add("Prop" + i, prop);
        }
        AddTime = Prefab("AddTime", "AddTime");

        // Each clip is filed under "Audio/" followed by its name, and the clip object carries that
        // name too.
        foreach (var clip in new[] { MusicName.click, MusicName.coins, MusicName.Success, MusicName.Failed,
                     MusicName.Car_Horn2, MusicName.BGMName0, "CC" })
            Resources.Add("Audio/" + clip, new AudioClip { name = clip });
    }

    static GameObject Prefab(string name, string tag)
    {
        return Engine.MakePrefab(Ui.Thing(null, name, Vector3.zero, tag));
    }

    static GameObject Car(string name)
    {
        var car = Prefab(name, "Player");
        car.AddComponent<AudioListener>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<PlayShare>().bodyMaterial = new Material { name = name + "Body" };
        var control = car.AddComponent<LineCarControl>();
        // The lights and the flame start switched off, and the host's readout lists only the parts
        // that are active.
        control.carLight = Ui.Thing(car.transform, "CarLight", Vector3.zero, null, false);
        control.rearLight = Ui.Thing(car.transform, "RearLight", Vector3.zero, null, false);
        control.flame = Ui.Thing(car.transform, "Flame", new Vector3(0, 0, 0.7f), null, false);
        control.carLight.SetActive(false);
        control.rearLight.SetActive(false);
        control.flame.SetActive(false);
        control.lineCarAudio = car.AddComponent<LineCarAudio>();
        control.lineCarAudio.source = car.AddComponent<AudioSource>();
        control.lineCarAudio.source.clip = new AudioClip { name = "Engine" };
        // There are four camera points two units up, at z -6, -3, 0 and 3. The readout names the
        // first one that has a child.
        control.cameraParents = new Transform[4];
        for (int i = 0; i < 4; i++)
            control.cameraParents[i] = Ui.Thing(car.transform, "CameraPoint" + i, new Vector3(0, 2, -6 + i * 3), null, false).transform;
        var score = Ui.Thing(car.transform, "TriggerScore", Vector3.zero);
        score.AddComponent<AudioSource>();
        score.AddComponent<TriggerScore>();
        return car;
    }
}
