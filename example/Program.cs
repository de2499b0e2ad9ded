// Plays Unity's part for the lobby: builds the lobby's objects from the game's classes, runs the
// first frame, delivers one NGUI click to the shop button and prints what came of it.
using System;
using UnityEngine;

// As a scene does: the fields are set before the object wakes.
T Add<T>(string name, Action<T> set) where T : Component
{
    var go = new GameObject(name);
    go.SetActive(false);
    T component = go.AddComponent<T>();
    set(component);
    go.SetActive(true);
    return component;
}

// DataManager comes, as in the game, with the first use of Singleton<DataManager>.
_ = Singleton<DataManager>.Instance;
EffectManager effects = Add<EffectManager>("EffectManager", e =>
{
    e.gameObject.AddComponent<AudioSource>();
    e.AudioSound_ = new[] { new AudioClip { name = "click" }, new AudioClip { name = "reward" } };
});
Add<RewardManager>("RewardManager", r => { });
Add<DebugManager>("DebugManager", d => { });
BGM_MANAGER music = Add<BGM_MANAGER>("BGM_MANAGER", m =>
{
    m.gameObject.AddComponent<AudioSource>();
    m.BGM_Clip = new[] { new AudioClip { name = "lobby" }, new AudioClip { name = "game" } };
});
Add<BGM_SET>("BGM_SET", b => b.STATE_BGM_ = BGM_SET.State_BGM.TOLOBBY);
UI_TOPFORM top = Add<UI_TOPFORM>("UI_TOPFORM", t =>
{
    t.LABEL_GOLD = new GameObject("LABEL_GOLD").AddComponent<UILabel>();
    t.LABEL_GEM = new GameObject("LABEL_GEM").AddComponent<UILabel>();
});
Button_ToShop shop = Add<Button_ToShop>("Button_ToShop", b => b.STATE_IGAWDA = Button_ToShop.State_Toshop.GEM);

Engine.Frame(1 / 60f);
Console.WriteLine("gold label: " + top.LABEL_GOLD.text + ", gem label: " + top.LABEL_GEM.text);
Console.WriteLine("music playing: " + music.GetComponent<AudioSource>().clip.name);

shop.SendMessage("OnClick");
Console.WriteLine("click sound: " + effects.GetComponent<AudioSource>().played[0].name);
Console.WriteLine("SHOP: " + PlayerPrefs.GetInt("SHOP") + ", level loaded: " + Application.loadedLevelName);
