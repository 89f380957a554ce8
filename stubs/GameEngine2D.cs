// Stand-in for the console SDK (Sce.PlayStation.HighLevel.GameEngine2D): a real node tree and
// scheduler; nothing is drawn and actions don't animate.
using System;
using System.Collections.Generic;
using System.Text;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sce.PlayStation.HighLevel.GameEngine2D.Base
{
	public static class Math
	{
		public const float Pi = (float)System.Math.PI;
		public const float TwicePi = 2f * Pi;
		public const float HalfPi = 0.5f * Pi;

		public static float Lerp(float a, float b, float x) { return a + (b - a) * x; }
	}

	public class TextureInfo
	{
		public Texture2D Texture;

		public TextureInfo(Texture2D texture) { Texture = texture; }
	}
}

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public delegate float DTween(float t);

	/// <summary>Actions don't animate: running or stopping one changes nothing on its node.</summary>
	public class ActionBase
	{
		public void Stop() { }
	}

	public class TintTo : ActionBase
	{
		public DTween Tween;

		public TintTo(Vector4 target, float duration) { }
	}

	public class Sequence : ActionBase
	{
		public void Add(ActionBase action) { }
	}

	public class RepeatForever : ActionBase
	{
		public ActionBase InnerAction;
	}

	public class Node
	{
		public List<Node> Children = new List<Node>();
		public Node Parent { get; private set; }
		public Vector2 Position;
		public Vector2 Scale = Vector2.One;
		public float Angle;
		public float VertexZ;

		public virtual void Update(float dt) { }

		public void AddChild(Node child)
		{
			if (child.Parent != null)
				child.Parent.RemoveChild(child, false);
			Children.Add(child);
			child.Parent = this;
		}

		/// <summary>With cleanup, the child and its own children are also unscheduled.</summary>
		public void RemoveChild(Node child, bool cleanup)
		{
			if (!Children.Remove(child))
				return;
			child.Parent = null;
			if (cleanup)
				child.Cleanup();
		}

		void Cleanup()
		{
			Scheduler.Instance.UnscheduleUpdateForTarget(this);
			foreach (Node child in Children)
				child.Cleanup();
		}

		public void RunAction(ActionBase action) { }

		internal virtual string Describe() { return GetType().Name; }
	}

	public struct TRS
	{
		public Vector2 T;
		public Vector2 S;
	}

	public class SpriteBase : Node
	{
		public TextureInfo TextureInfo;
		public TRS Quad;
		public Vector4 Color = Vector4.One;

		public void CenterSprite() { Quad.T = Quad.S * -0.5f; }
	}

	public class SpriteUV : SpriteBase
	{
		public SpriteUV() { }
		public SpriteUV(TextureInfo info) { TextureInfo = info; }
	}

	public class SpriteTile : SpriteBase
	{
		public SpriteTile(TextureInfo info) { TextureInfo = info; }
	}

	public class SpriteList : Node
	{
		public TextureInfo TextureInfo;
		public Vector4 Color = Vector4.One;

		public SpriteList(TextureInfo info) { TextureInfo = info; }
	}

	public class FontMap
	{
		public FontMap(Font font, int textureWidth) { }
	}

	public class Label : Node
	{
		public string Text;
		public FontMap FontMap;

		public Label(string text, FontMap map) { Text = text; FontMap = map; }

		internal override string Describe() { return "Label \"" + Text + "\""; }
	}

	public class Camera2D
	{
		public void SetViewFromViewport() { }
	}

	public class Scene : Node
	{
		public Camera2D Camera = new Camera2D();

		public void render() { }
	}

	/// <summary>Calls Update once a step on every scheduled, unpaused target, lower priority first.</summary>
	public class Scheduler
	{
		class Entry
		{
			public Node Target;
			public int Priority;
			public bool Paused;
			public bool Removed;
		}

		public static readonly Scheduler Instance = new Scheduler();
		readonly List<Entry> entries = new List<Entry>();

		public void ScheduleUpdateForTarget(Node target, int priority, bool paused)
		{
			if (entries.Exists(e => e.Target == target))
				return;
			int at = entries.FindLastIndex(e => e.Priority <= priority) + 1;
			entries.Insert(at, new Entry { Target = target, Priority = priority, Paused = paused });
		}

		public void UnscheduleUpdateForTarget(Node target)
		{
			Entry entry = entries.Find(e => e.Target == target);
			if (entry != null) {
				entry.Removed = true;
				entries.Remove(entry);
			}
		}

		internal void Update(float dt)
		{
			foreach (Entry entry in entries.ToArray())
				if (!entry.Removed && !entry.Paused)
					entry.Target.Update(dt);
		}
	}

	public class GraphicsContextAlpha
	{
		public GraphicsContext Context { get; internal set; }
	}

	public class Director
	{
		public static Director Instance { get; private set; }
		public GraphicsContextAlpha GL = new GraphicsContextAlpha();
		public Scene CurrentScene { get; private set; }

		/// <summary>
		/// Both capacities are ignored in this stub; the SDK's Director uses them to size its
		/// sprite and draw-helper buffers.
		/// </summary>
		public static void Initialize(uint spritesCapacity, uint drawHelpersCapacity, GraphicsContext context)
		{
			Instance = new Director();
			Instance.GL.Context = context;
		}

		public static void Terminate() { Instance = null; }

		public void RunWithScene(Scene scene, bool manualLoop) { CurrentScene = scene; }

		/// <summary>One step of 1/60 s.</summary>
		public void Update() { Scheduler.Instance.Update(1f / 60f); }

		public void Render() { }
		public void PostSwap() { }

		internal static void Describe(StringBuilder text)
		{
			if (Instance != null && Instance.CurrentScene != null)
				Describe(text, Instance.CurrentScene, Vector2.Zero);
		}

		static void Describe(StringBuilder text, Node node, Vector2 origin)
		{
			foreach (Node child in node.Children.ToArray()) {
				Vector2 at = origin + child.Position;
				text.Append("field ").Append(child.Describe()).Append(' ')
					.Append(Device.Point(at.X, at.Y)).Append('\n');
				Describe(text, child, at);
			}
		}
	}
}
