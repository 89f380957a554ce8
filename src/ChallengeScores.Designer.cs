using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
	public partial class ChallengeScores : Scene
	{
		private ImageBox Background;
				
		private Button ReturnButton;
				
		private Label Label_1;
		
		public ListPanel HighScorePanel; 			
		
		private Button LastScoreList;
		
		private void InitializeWidget()
		{
			this.InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal);
		}
		
		private void InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation)
		{
			//
			// Background
			//
			this.Background = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.Background.Name = "Background";
			
			//
			// ReturnButton
			//
			this.ReturnButton = new Sce.PlayStation.HighLevel.UI.Button();
			this.ReturnButton.Name = "ReturnButton";
			
			//
			// Label_1
			//
			this.Label_1 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_1.Name = "Label_1";
			
			//
			// HighScorePanel
			//
			this.HighScorePanel = new Sce.PlayStation.HighLevel.UI.ListPanel();
			this.HighScorePanel.Name = "HighScorePanel";
			
			//
			// LastScoreList
			//
			this.LastScoreList = new Sce.PlayStation.HighLevel.UI.Button();
			this.LastScoreList.Name = "LastScoreList";
			
			// @contentbuilder
			this.Background.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/gameover.png");
			
			this.ReturnButton.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			this.ReturnButton.TextFont = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25 * AppMain.rwidth / AppMain.width, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
						
			this.Label_1.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			this.Label_1.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 36 * AppMain.rwidth / AppMain.width, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_1.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_1.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_1.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings() {
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(1.0f, 1.0f, 1.0f, 1.0f),
				HorizontalOffset = 2.0f,
				VerticalOffset = 0.0f
			};
			
			this.HighScorePanel.ScrollBarVisibility = Sce.PlayStation.HighLevel.UI.ScrollBarVisibility.ScrollableVisible;
			
			
			this.LastScoreList.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			this.LastScoreList.TextFont = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 36 * AppMain.rwidth / AppMain.width, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			
			this.RootWidget.AddChildLast(this.Background);
			this.RootWidget.AddChildLast(this.ReturnButton);
			this.RootWidget.AddChildLast(this.Label_1);
			this.RootWidget.AddChildLast(this.HighScorePanel);
			this.RootWidget.AddChildLast(this.LastScoreList);
			this.Showing += new System.EventHandler(onShowing);
			this.Shown += new System.EventHandler(onShown);
			
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}
		
		public void SetWidgetLayout(Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation)
		{
			switch(orientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				this.DesignWidth = 544f;
				this.DesignHeight = 960f;
				
				this.Background.SetPosition(0f, 0f);
				this.Background.SetSize(544f, 960f);
				this.Background.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Background.Visible = true;
				
				this.ReturnButton.SetPosition(164f, 904f);
				this.ReturnButton.SetSize(214f, 56f);
				this.ReturnButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ReturnButton.Visible = true;
	
				this.Label_1.SetPosition(135f, 35f);
				this.Label_1.SetSize(273f, 64f);
				this.Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_1.Visible = true;	
			  
				this.HighScorePanel.SetPosition(15f, 158f);
				this.HighScorePanel.SetSize(513f, 720f);
				this.HighScorePanel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.HighScorePanel.Visible = true;
				
				this.LastScoreList.SetPosition(663f, 11f);
				this.LastScoreList.SetSize(214f, 56f);
				this.LastScoreList.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.LastScoreList.Visible = true;
				break;
			default:
				this.DesignWidth = 960f;
				this.DesignHeight = 544f;
				
				this.Background.SetPosition(0f, 0f);
				this.Background.SetSize(960f, 544f);
				this.Background.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Background.Visible = true;
				
				this.ReturnButton.SetPosition(356, 482);
				this.ReturnButton.SetSize(214f, 56f);
				this.ReturnButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ReturnButton.Visible = true;
				
				this.Label_1.SetPosition(332f, 13f);
				this.Label_1.SetSize(277f, 48f);
				this.Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_1.Visible = true;	
			  
				this.HighScorePanel.SetPosition(52f, 74f);
				this.HighScorePanel.SetSize(854f, 400f);
				this.HighScorePanel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.HighScorePanel.Visible = true;
				
				this.LastScoreList.SetPosition(249, 482);
				this.LastScoreList.SetSize(86f, 56f);
				this.LastScoreList.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.LastScoreList.Visible = true;
				break;
			}
			
			this._currentLayoutOrientation = orientation;
		}
		
		public void UpdateLanguage()
		{
				this.ReturnButton.Text = "Return";
				this.Label_1.Text = "High Scores:";// change as needed
				this.LastScoreList.Text = "<-";
		}
		
		private Sce.PlayStation.HighLevel.UI.LayoutOrientation _currentLayoutOrientation;
		
		private void onShowing(object sender, System.EventArgs e)		
		{
			switch(this._currentLayoutOrientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:		
				
				this.HighScorePanel.Visible = false;
				break;
			default:
				
				this.HighScorePanel.Visible = false;
				break;
			}
		}
		
		private void onShown(object sender, System.EventArgs e)		
		{	
			switch(this._currentLayoutOrientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:		
				Sce.PlayStation.HighLevel.UI.FadeInEffect __FadeInEffect2 = new Sce.PlayStation.HighLevel.UI.FadeInEffect();				
				__FadeInEffect2.Widget = this.HighScorePanel;
				__FadeInEffect2.Start();					
				
				break;
			default:
				Sce.PlayStation.HighLevel.UI.FadeInEffect __FadeInEffect = new Sce.PlayStation.HighLevel.UI.FadeInEffect();			
				__FadeInEffect.Widget = this.HighScorePanel;
				__FadeInEffect.Start();			
				
				break;
			}
		}
	}
}
