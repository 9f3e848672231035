/*
 * Declares the notify delegate and the interface for objects that are set up in three first passes
 * (create, attach, initialize), can be attached to and detached from a HierarchyList, and are
 * terminated. Program runs those passes in exactly that order.
 */
using System.Collections.Generic;

namespace MusicExtractor
{
	//--------------------------------
	// 応答デリゲイト
	//--------------------------------
	public delegate void NotifyEventDlg(object sender, NotifyEventArgs e);

	//--------------------------------
	// サブオブジェクト（フィルタ）管理インターフェース
	//--------------------------------
	public interface IReferenceObject
	{
		event NotifyEventDlg NotifyEvent;

		void FirstCreateCoObjects(List<IReferenceObject> coObjects);

		void FirstAttachObject(HierarchyList objects);

		void FirstInitializeObject();

		void PartialAttachObject(HierarchyList coObjList);

		void PartialDetachObject(HierarchyList coObjList);

		void TerminateObject();
	}
}
