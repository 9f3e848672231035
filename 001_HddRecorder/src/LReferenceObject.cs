/*
 * Base class for the program's sub-objects (filters). It implements IReferenceObject with one
 * private notification event that listeners join through the interface. Subclasses get protected
 * helpers that raise this event for creation, detachment and quit. Every lifecycle hook, from the
 * first-stage create, attach and initialize calls through the partial attach, change and detach
 * calls to termination, is virtual and empty here. A subclass therefore overrides only the steps
 * it needs and inherits a no-op for the rest.
 */
using System.Collections.Generic;


namespace MusicExtractor
{
    //--------------------------------
    // サブオブジェクト（フィルタ）管理クラス，基底クラス
    //--------------------------------
    public class LReferenceObject : IReferenceObject
    {
        #region メンバ変数

        //--------------------------------
        // 応答デリゲイト
        //--------------------------------
        private event NotifyEventDlg m_notifyEvent;

        #endregion


        #region protectedメソッド

        //--------------------------------
        // 生成通知
        //--------------------------------
        protected void NotifyCreateEvent(IReferenceObject coObj)
        {
            // With no listener attached the event field is null, and invoking it would throw a
            // NullReferenceException, so the notification is skipped instead.
            if (m_notifyEvent != null)
            {
                // The sender is always this object, while coObj names the object the notice is
                // about, so a listener can tell the reporter apart from the subject.
                m_notifyEvent(this,
                    new NotifyEventArgs(coObj, NotifyEventArgs.NotifyStatus.Created));
            }
        }

        //--------------------------------
        // 切り離し通知
        //--------------------------------
        protected void NotifyDetachEvent(IReferenceObject coObj)
        {
            if (m_notifyEvent != null)
            {
                m_notifyEvent(this,
                    new NotifyEventArgs(coObj, NotifyEventArgs.NotifyStatus.Detached));
            }
        }

        //--------------------------------
        // 終了通知
        //--------------------------------
        protected void NotifyQuitEvent(IReferenceObject coObj)
        {
            if (m_notifyEvent != null)
            {
                m_notifyEvent(this,
                    new NotifyEventArgs(coObj, NotifyEventArgs.NotifyStatus.Quit));
            }
        }
        #endregion


        #region 初期処理

        //--------------------------------
        // 第一段階：必要なオブジェクトを生成
        //--------------------------------
        public virtual void FirstCreateCoObjects(List<IReferenceObject> coObjects)
        {
        }

        //--------------------------------
        // 第二段階：全フィルターを連結する
        //--------------------------------
        public virtual void FirstAttachObject(HierarchyList objects)
        {
        }

        //--------------------------------
        // 第三段階：オブジェクトを初期化する
        //--------------------------------
        public virtual void FirstInitializeObject()
        {
        }

        //--------------------------------
        // 第二段階：フィルターを連結する
        //--------------------------------
        public virtual void PartialAttachObject(HierarchyList coObjList)
        {
        }

        //--------------------------------
        // 第二段階：フィルターを置き換える
        //--------------------------------
        public virtual void PartialChangedObject(HierarchyList coObjList)
        {
        }

        //--------------------------------
        // 第二段階：フィルターを切り離す
        //--------------------------------
        public virtual void PartialDetachObject(HierarchyList coObjList)
        {
        }

        #endregion


        #region 終了処理

        //---------------------------------
        // オブジェクトの終了
        //---------------------------------
        public virtual void TerminateObject()
        {
        }

        #endregion


        #region IReferenceObject インターフェースの実装

        /// <summary>
        /// Implemented explicitly, so the event can be subscribed to only through an
        /// IReferenceObject reference; the accessors forward to the private field so that the
        /// Notify methods above can raise it.
        /// </summary>
        event NotifyEventDlg IReferenceObject.NotifyEvent
        {
            //--------------------------------
            // 応答デリゲイトを追加するメソッド
            //--------------------------------
            add { m_notifyEvent += value; }

            //--------------------------------
            // 応答デリゲイトを除くするメソッド
            //--------------------------------
            remove { m_notifyEvent -= value; }
        }
        #endregion
    }
}
