// Stand-in for the console SDK (Sce.PlayStation.HighLevel.UI): a real scene stack, widget tree and
// touch events; nothing is drawn, and effects and transitions don't animate.
using System;
using System.Collections.Generic;
using System.Text;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.HighLevel.UI
{
	public enum LayoutOrientation { Vertical, Horizontal }

	[Flags]
	public enum Anchors { None = 0, Height = 1, Width = 2 }

	public enum LineBreak { Character, Word }
	public enum HorizontalAlignment { Center }
	public enum VerticalAlignment { Top }
	public enum TextTrimming { EllipsisWord }
	public enum ImageScaleType { Center }
	public enum ScrollBarVisibility { ScrollableVisible }

	public struct UIColor
	{
		public float R, G, B, A;

		public UIColor(float r, float g, float b, float a) { R = r; G = g; B = b; A = a; }
	}

	public class UIFont
	{
		public UIFont(FontAlias alias, int size, FontStyle style) { }
	}

	public class TextShadowSettings
	{
		public UIColor Color;
		public float HorizontalOffset;
		public float VerticalOffset;
	}

	public class TouchEventArgs : EventArgs { }

	public class Widget
	{
		internal readonly List<Widget> Children = new List<Widget>();
		internal Widget Parent;
		public string Name;
		public float X, Y, Width, Height;
		public Anchors Anchors;
		public bool Visible = true;
		public UIColor BackgroundColor;
		public event EventHandler<TouchEventArgs> TouchEventReceived;

		public void SetPosition(float x, float y) { X = x; Y = y; }
		public void SetSize(float width, float height) { Width = width; Height = height; }

		public void AddChildLast(Widget child)
		{
			Children.Add(child);
			child.Parent = this;
		}

		internal virtual void OnTouch(TouchData touch, Widget pressed)
		{
			if (TouchEventReceived != null)
				TouchEventReceived(this, new TouchEventArgs());
		}

		/// <summary>The text line for the screen, or null for a widget that shows no text.</summary>
		internal virtual string Describe() { return null; }
	}

	public class Panel : Widget
	{
		public bool Clip;
	}

	public class Button : Widget
	{
		public string Text;
		public UIColor TextColor;
		public UIFont TextFont;
		public TextShadowSettings TextShadow;
		public TextTrimming TextTrimming;
		public UIColor BackgroundFilterColor;
		public event EventHandler<TouchEventArgs> ButtonAction;

		internal override void OnTouch(TouchData touch, Widget pressed)
		{
			base.OnTouch(touch, pressed);
			if (touch.Status == TouchStatus.Up && pressed == this && ButtonAction != null)
				ButtonAction(this, new TouchEventArgs());
		}

		internal override string Describe() { return "Button \"" + Text + "\""; }
	}

	public class Label : Widget
	{
		public string Text;
		public UIColor TextColor;
		public UIFont Font;
		public LineBreak LineBreak;
		public HorizontalAlignment HorizontalAlignment;
		public VerticalAlignment VerticalAlignment;
		public TextShadowSettings TextShadow;

		internal override string Describe() { return "Label \"" + Text + "\""; }
	}

	public class EditableText : Widget
	{
		public string Text = "";
		public string DefaultText;
		public UIColor TextColor;
		public UIFont Font;
		public LineBreak LineBreak;
		public HorizontalAlignment HorizontalAlignment;

		/// <summary>A tap opens the on-screen keyboard for this field.</summary>
		internal override void OnTouch(TouchData touch, Widget pressed)
		{
			base.OnTouch(touch, pressed);
			if (touch.Status == TouchStatus.Up && pressed == this)
				UISystem.Focused = this;
		}

		internal override string Describe() { return "EditableText \"" + (Text == "" ? DefaultText : Text) + "\""; }
	}

	public class ImageAsset : IDisposable
	{
		internal readonly string Name;
		internal bool Disposed;

		public ImageAsset(string fileName)
		{
			ApplicationFiles.Resolve(fileName);
			Name = System.IO.Path.GetFileName(fileName);
		}

		public void Dispose() { Disposed = true; }
	}

	public class ImageBox : Widget
	{
		public ImageAsset Image;
		public ImageScaleType ImageScaleType;

		internal override string Describe() { return "ImageBox " + (Image == null ? "none" : Image.Name + (Image.Disposed ? " disposed" : "")); }
	}

	public class BusyIndicator : Widget
	{
		public BusyIndicator(bool autoStart) { }
	}

	public delegate ListPanelItem ListItemCreator();
	public delegate void ListItemUpdater(ListPanelItem item);

	public class ListPanelItem : Widget
	{
		public int Index { get; internal set; }
	}

	public class ListSection
	{
		internal readonly int ItemCount;

		public ListSection(string title, int itemCount) { ItemCount = itemCount; }
	}

	public class ListSectionCollection : List<ListSection> { }

	/// <summary>Makes one item a row of all its sections, Index counted from 0 over all rows.</summary>
	public class ListPanel : Widget
	{
		ListItemCreator creator;
		ListItemUpdater updater;
		ListSectionCollection sections;
		internal readonly List<ListPanelItem> Items = new List<ListPanelItem>();
		public ScrollBarVisibility ScrollBarVisibility;

		public void SetListItemCreator(ListItemCreator creator) { this.creator = creator; }
		public void SetListItemUpdater(ListItemUpdater updater) { this.updater = updater; }

		public ListSectionCollection Sections
		{
			get { return sections; }
			set { sections = value; UpdateItems(); }
		}

		public void UpdateItems()
		{
			Items.Clear();
			int rows = 0;
			foreach (ListSection section in sections)
				rows += section.ItemCount;
			for (int i = 0; i < rows; i++) {
				ListPanelItem item = creator();
				item.Index = i;
				if (updater != null)
					updater(item);
				Items.Add(item);
			}
		}
	}

	public class Effect
	{
		public Widget Widget;

		/// <summary>Shows the widget at once: there is no animation.</summary>
		public void Start() { Widget.Visible = true; }
	}

	public class FadeInEffect : Effect { }
	public class BunjeeJumpEffect : Effect { }

	public class Transition { }
	public class CrossFadeTransition : Transition { }

	public class Scene
	{
		public Panel RootWidget = new Panel();
		public float DesignWidth;
		public float DesignHeight;
		public event EventHandler Showing;
		public event EventHandler Shown;

		protected virtual void OnShowing()
		{
			if (Showing != null)
				Showing(this, EventArgs.Empty);
		}

		protected virtual void OnShown()
		{
			if (Shown != null)
				Shown(this, EventArgs.Empty);
		}

		/// <summary>
		/// Showing and Shown fire back to back in this stub, whereas the SDK raises Shown only
		/// after the scene's transition has finished.
		/// </summary>
		internal void Show()
		{
			OnShowing();
			OnShown();
		}
	}

	public static class UISystem
	{
		static readonly List<Scene> stack = new List<Scene>();
		static readonly Dictionary<int, Widget> pressed = new Dictionary<int, Widget>();
		internal static EditableText Focused;
		public static Transition ScenePushTransition;
		public static Transition ScenePopTransition;

		public static Scene CurrentScene { get { return stack.Count == 0 ? null : stack[stack.Count - 1]; } }

		public static void Initialize(GraphicsContext graphics) { stack.Clear(); }

		/// <summary>Replaces the whole scene stack.</summary>
		public static void SetScene(Scene scene)
		{
			stack.Clear();
			PushScene(scene);
		}

		public static void PushScene(Scene scene)
		{
			stack.Add(scene);
			scene.Show();
		}

		/// <summary>The last scene stays: there is always one to show.</summary>
		public static void PopScene()
		{
			if (stack.Count > 1) {
				stack.RemoveAt(stack.Count - 1);
				CurrentScene.Show();
			}
		}

		public static void Render() { }

		/// <summary>Each touch goes to the topmost visible widget under it.</summary>
		public static void Update(List<TouchData> touches)
		{
			foreach (TouchData touch in touches) {
				if (CurrentScene == null)
					return;
				Widget hit = null;
				HitTest(CurrentScene.RootWidget, 0f, 0f,
					(touch.X + 0.5f) * GraphicsContext.ScreenWidth, (touch.Y + 0.5f) * GraphicsContext.ScreenHeight, ref hit);
				if (touch.Status == TouchStatus.Down)
					pressed[touch.ID] = hit;
				Widget down;
				pressed.TryGetValue(touch.ID, out down);
				if (hit != null)
					hit.OnTouch(touch, down);
			}
		}

		static void HitTest(Widget widget, float left, float top, float x, float y, ref Widget hit)
		{
			if (!widget.Visible)
				return;
			left += widget.X;
			top += widget.Y;
			if (x >= left && x < left + widget.Width && y >= top && y < top + widget.Height)
				hit = widget;
			foreach (Widget child in widget.Children)
				HitTest(child, left, top, x, y, ref hit);
		}

		internal static void Describe(StringBuilder text)
		{
			if (CurrentScene == null)
				return;
			text.Append(CurrentScene.GetType().Name).Append('\n');
			Describe(text, CurrentScene.RootWidget, 0f, 0f);
		}

		/// <summary>Visible widgets that lie at least partly on the screen.</summary>
		static void Describe(StringBuilder text, Widget widget, float left, float top)
		{
			if (!widget.Visible)
				return;
			left += widget.X;
			top += widget.Y;
			string line = widget.Describe();
			if (line != null && left < GraphicsContext.ScreenWidth && top < GraphicsContext.ScreenHeight
				&& left + widget.Width > 0 && top + widget.Height > 0)
				text.Append(line).Append(' ').Append(Device.Point(left, top)).Append('\n');
			if (widget is ListPanel) {
				foreach (ListPanelItem item in ((ListPanel)widget).Items) {
					text.Append("row");
					foreach (Widget cell in item.Children)
						if (cell is Label)
							text.Append(" \"").Append(((Label)cell).Text).Append('"');
					text.Append('\n');
				}
			}
			foreach (Widget child in widget.Children)
				Describe(text, child, left, top);
		}
	}
}
