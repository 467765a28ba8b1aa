/*
 * Carries three values to RibbonTabCreateRequested subscribers: a panel name, the tab name it was
 * requested for, and the Id of the tab that actually got it. Values are filled through the setters
 * after construction; any that is not set stays null.
 */
using System;

namespace BrarivoPlPlacer.Revit
{
    public class RibbonTabCreateRequestEventArgs : EventArgs
    {
        #region Properties.


        private string panelName;

        private string tabName;

        private string placedTabId;


        /// <summary>
        /// 作成したリボンパネル名を取得する
        /// </summary>
        public string GetPanelName()
        {
            // 作成したリボンパネル名を取得する
            return this.panelName;
        }
        /// <summary>
        /// RibbonAPI calls these setters just before raising the event; none of them checks its
        /// value.
        /// </summary>
        public void SetPanelName(string value)
        {
            this.panelName = value;
        }


        /// <summary>
        /// リボンパネルの作成を要求したリボンタブ名を取得する
        /// </summary>
        public string GetTabName()
        {
            // リボンパネルの作成を要求したリボンタブ名を取得する
            return this.tabName;
        }
        public void SetTabName(string value)
        {
            this.tabName = value;
        }


        /// <summary>
        /// リボンパネルを実際に作成したリボンタブのIDを取得する
        /// </summary>
        public string GetPlacedTabId()
        {
            // リボンパネルを実際に作成したリボンタブのIDを取得する
            return this.placedTabId;
        }
        public void SetPlacedTabId(string value)
        {
            this.placedTabId = value;
        }

        #endregion Properties.
    }
}
