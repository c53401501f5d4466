using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's two scenes as the engine loads them: "Splash" with its loader, and "Main" with
/// one object per script, each public field filled as the scene fills it.
/// </summary>
public static class Scenes
{
	public static readonly List<string> loaded = new List<string>();

	// Lengths of the arrays that do not hold one entry per business.
	private static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
	{
		{ "imgpippoli", 6 }, { "txtBottoni", 4 }, { "txtNome", 10 }, { "txtPunti", 10 }, { "txtPosizio", 10 },
		{ "MoneteInterne", 20 }, { "MoneteSparse", 20 }, { "sfondomondo", 3 }
	};
	public static readonly Type[] ownObjects = { typeof(loaderscena), typeof(GMiniBusRiord), typeof(GminiGBusAccoppia), typeof(GminiGBusSort) };
	private static Dictionary<Type, MonoBehaviour> scripts;

	/// <summary>Starts the game in the Splash scene; the scripts ask for the next ones.</summary>
	public static void Start()
	{
		loaded.Clear();
		EngineLoop.sceneBuilder = Build;
		EngineLoop.LoadScene("Splash");
	}

	public static T Get<T>() where T : MonoBehaviour
	{
		return (T)Find(typeof(T).Name);
	}

	/// <summary>The loaded scene's script of that type name, on an active object or not.</summary>
	public static MonoBehaviour Find(string typeName)
	{
		return EngineLoop.sceneObjects.SelectMany(o => o.allComponents).OfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == typeName);
	}

	private static void Build(string name)
	{
		loaded.Add(name);
		if (name == "Splash")
		{
			new GameObject("loaderscena", typeof(loaderscena));
		}
		else if (name == "Main")
		{
			BuildMain();
		}
	}

	private static void BuildMain()
	{
		scripts = new Dictionary<Type, MonoBehaviour>();
		foreach (Type type in typeof(Gestore).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && !ownObjects.Contains(t)))
		{
			scripts[type] = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
		}
		foreach (MonoBehaviour script in scripts.Values)
		{
			Fill(script);
		}

		// The centre view: the side objects stand apart, so a swipe has a threshold.
		MondoCentro centre = Get<MondoCentro>();
		centre.CentroObj.transform.position = new Vector3(640f, 360f, 0f);
		centre.SxObj2.transform.position = new Vector3(-160f, 360f, 0f);
		centre.SxObj.transform.position = new Vector3(240f, 360f, 0f);
		centre.DxObj.transform.position = new Vector3(1040f, 360f, 0f);
		centre.DxObj2.transform.position = new Vector3(1440f, 360f, 0f);

		// Each mini-game has its own tiles, whose objects are the game's objects.
		GestMinigames games = Get<GestMinigames>();
		Get<Gestore>().objPanelMinigamer = games.BaseMinigamses;

		MiniG_Riordina reorder = Get<MiniG_Riordina>();
		reorder.myGMiniBus = Tiles<GMiniBusRiord>("MiniG_Riordina.tile", 340f, 560f, 200f, 4, 12);
		reorder.objBus = reorder.myGMiniBus.Select(t => t.gameObject).ToArray();
		games.ObjMinigameRiordina = reorder.BaseMinigamer;

		MiniG_Accoppia pairs = Get<MiniG_Accoppia>();
		pairs.myGMiniBusSu = Tiles<GminiGBusAccoppia>("MiniG_Accoppia.upper", 100f, 500f, 98f, 12, 12);
		pairs.myGMiniBusgiu = Tiles<GminiGBusAccoppia>("MiniG_Accoppia.lower", 100f, 200f, 98f, 12, 12);
		pairs.objBusSu = pairs.myGMiniBusSu.Select(t => t.gameObject).ToArray();
		pairs.objBusGiu = pairs.myGMiniBusgiu.Select(t => t.gameObject).ToArray();
		games.ObjMinigameCoppie = pairs.BaseMinigamer;

		MiniG_Sorteggiate draw = Get<MiniG_Sorteggiate>();
		draw.MyMiniGBus = Tiles<GminiGBusSort>("MiniG_Sorteggiate.slot", 340f, 560f, 200f, 4, 12);
		draw.MyobjBus = draw.MyMiniGBus.Select(t => t.gameObject).ToArray();
		draw.SorteggioMiniGSort = Tiles<GminiGBusSort>("MiniG_Sorteggiate.drawn", 1100f, 660f, 0f, 1, 1)[0];
		draw.ObjLoSorteggio = draw.SorteggioMiniGSort.gameObject;
		foreach (GminiGBusSort tile in draw.MyMiniGBus.Append(draw.SorteggioMiniGSort))
		{
			tile.baseSprite = draw.baseSprite;
		}
		games.ObjMinigameRuota = draw.BaseMinigamer;

		// The glass has a size, and its coins start outside it.
		MiniG_Bicchiere glass = Get<MiniG_Bicchiere>();
		glass.objDestination = new GameObject("MiniG_Bicchiere.objDestination", typeof(RectTransform));
		glass.objDestination.GetComponent<RectTransform>().rect.size = new Vector2(200f, 300f);
		glass.objDestination.transform.localPosition = new Vector3(1000f, 300f, 0f);
		for (int i = 0; i < glass.MoneteSparse.Length; i++)
		{
			glass.MoneteSparse[i].transform.position = new Vector3(100f + 40f * i, 650f, 0f);
		}
		games.ObjMinigameBicchiere = glass.BaseMinigamer;
	}

	private static T[] Tiles<T>(string name, float x, float y, float step, int columns, int count) where T : MonoBehaviour
	{
		T[] tiles = new T[count];
		for (int i = 0; i < count; i++)
		{
			GameObject tile = new GameObject(name + "[" + i + "]");
			tile.transform.position = new Vector3(x + step * (i % columns), y - step * (i / columns), 0f);
			tiles[i] = tile.AddComponent<T>();
			Fill(tiles[i]);
		}
		return tiles;
	}

	/// <summary>
	/// Fills the script's public fields: an object, UI component or sprite of its own for each, the
	/// scene's script for a reference to another script, and arrays of twelve unless listed.
	/// </summary>
	private static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			string name = script.GetType().Name + "." + field.Name;
			if (field.FieldType.IsArray)
			{
				Type element = field.FieldType.GetElementType();
				Array array = Array.CreateInstance(element, lengths.TryGetValue(field.Name, out int length) ? length : 12);
				for (int i = 0; i < array.Length; i++)
				{
					object value = Make(element, name + "[" + i + "]");
					if (value != null)
					{
						array.SetValue(value, i);
					}
				}
				field.SetValue(script, array);
			}
			else
			{
				object value = Make(field.FieldType, name);
				if (value != null)
				{
					field.SetValue(script, value);
				}
			}
		}
	}

	private static object Make(Type type, string name)
	{
		if (type == typeof(GameObject))
		{
			return new GameObject(name);
		}
		if (type == typeof(Sprite))
		{
			return new Sprite(name);
		}
		if (scripts.TryGetValue(type, out MonoBehaviour script))
		{
			return script;
		}
		if (type.IsSubclassOf(typeof(Component)) && type.Assembly == typeof(Component).Assembly)
		{
			return new GameObject(name).AddComponent(type);
		}
		return null;
	}
}
