/*
 * Extends the WinForms TreeView with a table from a caller-chosen key to each node it adds. This
 * lets callers reach, expand or tag nodes by key instead of walking the tree. Image indexes can be
 * looked up by resource name or by Icon, from tables filled by SetResouceImage or handed over
 * through SetResourceImageList. Drag and double-click activity is forwarded through three public
 * MEventHandler fields, but only after InitializeEvent has been called. The double-click forward
 * fires only when the clicked node is the one last recorded by AfterSelect.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace NORBEVIA.UIProcess.Base
{
	public class TreeViewMS : TreeView
	{
		#region Private Member variables

		private Hashtable _imageIndexTable;
		private Hashtable _iconIndexTable;		
		/// <summary>
		/// Each key can be stored only once, because Hashtable.Add throws ArgumentException when
		/// the key already exists.
		/// </summary>
		private Hashtable _treeNodeTable;		
		private System.ComponentModel.Container components = null;
		#region Event선언
		/// <summary>
		/// These three delegate fields are null-checked before every call, so leaving any of them
		/// unset simply drops that event.
		/// </summary>
		public MEventHandler eventTreeViewMS_DragMouseUp = null;		//Drag Mouse Capture(ItemDrag)
		public MEventHandler eventTreeViewMS_DragOver = null;			//DragDrop => DataPresent
		public MEventHandler eventTreeViewMS_DoubleClick = null;		//DoubleClick
		#endregion
		#endregion
		private bool _isExistImageResouce = false;
		/// <summary>
		/// Stores the text of the node most recently reported by AfterSelect (or by
		/// Invoke_AfterSelect). The double-click handler compares against it.
		/// </summary>
		private string textNodeAfterSelect = string.Empty;

		#region [public Funcion]
		public TreeViewMS(IContainer container)
		{
			//TreeViewMS Instance 생성
			container.Add(this);
			InitializeComponent();
			// The lookup tables are created here, so AddTreeNode and the image setters work right
			// after construction. Event wiring still needs a separate InitializeEvent call.
			InitializeData();
		}

		public TreeViewMS()
		{
			//TreeViewMS Instance 생성
			InitializeComponent();
			InitializeData();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#region [이벤트 처리]
		/// <summary>
		/// Each handler is removed before it is added, so calling this more than once never
		/// attaches a handler twice. The drag handlers are attached only if AllowDrop is true at
		/// the time of the call.
		/// </summary>
		public void InitializeEvent()
		{			
			if (AllowDrop == true)
			{
				ItemDrag -= new ItemDragEventHandler(this.TreeViewMS_ItemDrag);
				DragOver -= new DragEventHandler(this.TreeViewMS_DragOver);

				ItemDrag += new ItemDragEventHandler(this.TreeViewMS_ItemDrag);
				DragOver += new DragEventHandler(this.TreeViewMS_DragOver);
			}
			AfterSelect -= new TreeViewEventHandler(TreeViewMS_AfterSelect);			
			DoubleClick -= new EventHandler(TreeViewMS_DoubleClick);

			AfterSelect += new TreeViewEventHandler(TreeViewMS_AfterSelect);						
			DoubleClick += new EventHandler(TreeViewMS_DoubleClick);
		}
	
		private void TreeViewMS_ItemDrag(object sender, ItemDragEventArgs e)
		{
			TreeView ts = (TreeView)sender;
			TreeNode nd = (TreeNode)e.Item;
			
			LogManager.Instance.WriteRecord("TreeViewMS","DragOver",this,nd.FullPath);			
			// DoDragDrop does not return until the drag operation ends. The button check below
			// therefore runs after the drop or cancel. If no mouse button is still down,
			// subscribers receive the node with the status text "CancelDrag".
			ts.DoDragDrop(nd, DragDropEffects.All);			
			if (System.Windows.Forms.Control.MouseButtons == MouseButtons.None)
			{
				MEventArgs eArg = new MEventArgs();						
				eArg.senderData = nd;
				eArg.StatusText = "CancelDrag";
				if(eventTreeViewMS_DragMouseUp!=null)
					eventTreeViewMS_DragMouseUp(sender,eArg);				
			}			
		}

		private void TreeViewMS_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				// Only data that carries a TreeNode is accepted. It is shown as a Copy, and the
				// dragged node is passed on to eventTreeViewMS_DragOver.
				e.Effect = DragDropEffects.Copy;
				MEventArgs eArg = new MEventArgs();
				eArg.senderData = (TreeNode) e.Data.GetData(typeof(TreeNode));				
				if(eventTreeViewMS_DragOver!=null)
					eventTreeViewMS_DragOver(sender,eArg);
			}
		}

		private void TreeViewMS_AfterSelect(object sender, TreeViewEventArgs e)
		{			
			textNodeAfterSelect = e.Node.Text;
		}

		/// <summary>
		/// Updates only the recorded text for the root-level node at nodeIndex and leaves
		/// SelectedNode as it is. An index outside Nodes throws.
		/// </summary>
		public void Invoke_AfterSelect(int nodeIndex)
		{
			TreeNode tn = this.Nodes[nodeIndex];
			textNodeAfterSelect = tn.Text;
		}

		private void TreeViewMS_DoubleClick(object sender, EventArgs e)
		{
			if (SelectedNode == null)
				return;

			LogManager.Instance.LogFile.WriteLine("TreeViewMS_DoubleClick() Start");
			//더블 클릭이라면 먼저 선택된 노드와 동일 
			if(SelectedNode.Text == textNodeAfterSelect)
			{								
				LogManager.Instance.WriteRecord("TreeViewMS","DoubleClick",this,SelectedNode.FullPath);
				//텍스트가 동일하면 		
				if(SelectedNode.ForeColor == Color.Gray)																										
					return;
					
				// The tag type is compared exactly, so a class derived from TreeNodeTag would not
				// pass this check.
				if(SelectedNode.Tag.GetType() == typeof(TreeNodeTag))
				{
					TreeNodeTag treeNodeTag = (TreeNodeTag)SelectedNode.Tag;
			
					MEventArgs eArg = new MEventArgs();
					eArg.senderData = treeNodeTag.Data;			//객체 전송			
					eArg.MainString = treeNodeTag.Key;			//타입본 디비 호출할 키전송			
					eArg.StatusText = SelectedNode.Text;		//메시지용	
					if(eventTreeViewMS_DoubleClick!=null)
						eventTreeViewMS_DoubleClick(sender,eArg);
				}
			}

			LogManager.Instance.LogFile.WriteLine("TreeViewMS_DoubleClick() End");			
		}

		/// <summary>
		/// Both overloads select a node and then call the handler directly with null EventArgs. The
		/// same text, colour and tag checks apply.
		/// </summary>
		public void Invoke_DoubleClick(int nodeIndex)
		{
			SelectedNode = Nodes[nodeIndex];
			TreeViewMS_DoubleClick(this, null);
		}

		public void Invoke_DoubleClick(TreeNode node)
		{
			SelectedNode = node;
			TreeViewMS_DoubleClick(this, null);
		}

		#endregion


		#region [LOAD,PurgeTreeView]
		private void InitializeData()
		{			
			//내부 리스트  초기화.
			_treeNodeTable    = new Hashtable();		
			_imageIndexTable  = new Hashtable();
			_iconIndexTable  = new Hashtable();
		}

		#region [AddTreeImage 통해서 로딩된 이미지 갯수를 리턴]
		public bool IsExistImageResource
		{
			get
			{
				return _isExistImageResouce;
			}
		}
		/// <summary>
		/// TreeViewMS Resource 구조에서 Image 사용할때 B타입 X, 리소스 구성이 팩토리 함수 안에 리소스가 존재하지 않음
		/// </summary>
		/// <param name="resName"></param>
		/// <param name="assemble">외부 라이브러리 리소스는 외부에 노출이 않됨</param>
		public void SetResouceImage(string resName,Assembly assemble)
		{					
			ImageList imgList = new ImageList();			
			//
			//외부 리소스에서 이미지 가져옴
			//
			ResourceManager rm = new ResourceManager(resName, assemble);      
			// An empty culture name is the invariant culture. GetResourceSet is asked to create
			// the set if needed (true) and not to fall back to parent cultures (false).
			CultureInfo ci = new CultureInfo("");

			ResourceSet rs = rm.GetResourceSet(ci,true,false);
			IDictionaryEnumerator enumerator = rs.GetEnumerator();
			// count follows each image's position in the new ImageList. Each key is therefore
			// mapped to the index its image really received, whatever order the Hashtable
			// enumeration takes. Entries that are neither a Bitmap nor an Icon are skipped without
			// using up an index.
			int count = 0;
			while (enumerator.MoveNext())
			{
				if(enumerator.Value.GetType() == typeof(Bitmap))
				{
					imgList.Images.Add((Bitmap)enumerator.Value);
					// The table keeps keys from earlier loads. Loading again without
					// RemoveAll(true) throws as soon as a key repeats.
					_imageIndexTable.Add(enumerator.Key,count++);
				}
				else if(enumerator.Value.GetType() == typeof(Icon))
				{
					Icon subIcon = (Icon)enumerator.Value;
					imgList.Images.Add(subIcon.ToBitmap());
					_imageIndexTable.Add(enumerator.Key,count++);
				}				
			}							
			ImageList = imgList;

			_isExistImageResouce = true;
		}

		/// <summary>
		/// TreeViewMS Resource 구조에서 Image 사용할때 B타입 X, 리소스 구성이 팩토리 함수 안에 있음
		/// </summary>
		/// <param name="imgList"></param>
		/// <param name="imgIndexTable"></param>
		public void SetResourceImageList(ImageList imgList, Hashtable imgIndexTable)
		{
			this.ImageList = imgList;
			// One Hashtable serves both name lookups and Icon lookups, so both fields refer to the
			// caller's table.
			_iconIndexTable = imgIndexTable;
			_imageIndexTable = imgIndexTable;

			_isExistImageResouce = true;
		}
		#endregion

		/// <summary>
		/// Tree의 노드 추가
		/// </summary>
		/// <param name="nodeKey">고유키 값</param>
		/// <param name="nodeName">보여지는 텍스트</param>
		/// <param name="panType">패널 종류</param>
		/// <param name="imgName">이미지이름.</param>
		/// <param name="selImgName">이미지(선택)이름.</param>
		/// <param name="parentKey">부모 노드</param>
		public void AddTreeNode(string nodeKey,string nodeName,PANELTYPE panType,string imgName,string selImgName,string parentKey)
		{	
			//이름으로 이미지 인덱스 가져오기
			int imgIdx = GetImageIndex(imgName);
			int selImgIdx = GetImageIndex(selImgName);

			AddTreeNode(nodeKey, nodeName, panType, imgIdx, selImgIdx, parentKey);
		}

		public void AddTreeNode(string nodeKey, string nodeName, PANELTYPE panType, Icon bit1, Icon bit2, string parentKey)
		{
			//아이콘으로 이미지 인덱스 가져오기
			int imgIdx = GetImageIndexFromIcon(bit1);
			int selImgIdx = GetImageIndexFromIcon(bit2);

			AddTreeNode(nodeKey, nodeName, panType, imgIdx, selImgIdx, parentKey);
		}
	
		public void AddTreeNode(string nodeKey, string nodeName, PANELTYPE panType, int imgIndex, int selImgIndex, string parentKey)
		{
			TreeNode node = null;
			// Images are used only when both indexes are above zero. If either one is 0 or -1 (not
			// found), the node gets -1 for both.
			if (imgIndex > 0 && selImgIndex > 0)
				node = new TreeNode(nodeName,imgIndex,selImgIndex);
			else
				node = new TreeNode(nodeName, -1, -1);

			#region [TreeNodeTag]			
			TreeNodeTag treeNodeTag = new TreeNodeTag(panType, nodeKey);
			node.Tag  = treeNodeTag;
			#endregion

			//그전에 있는 노드를 찾는다.
			TreeNode fatherNode = GetNode(parentKey);
			if(fatherNode == null)
				Nodes.Add(node);
			else
				fatherNode.Nodes.Add(node);

			//등록테이블에 등록
			_treeNodeTable.Add(nodeKey,node);
		}

		public void SetExpand(string nodeKey)
		{
			if (true == _treeNodeTable.Contains(nodeKey))
			{
				TreeNode node = (TreeNode)_treeNodeTable[nodeKey];
				node.Expand();
			}
		}

		public void AddTreeNode(string nodeKey, string name, PANELTYPE panType, string parentKey)
		{
			AddTreeNode(nodeKey, name, panType, -1, -1, parentKey);
		}

		/// <summary>
		/// 트리노드에 엑스타입에 넣을 자료 추가.
		/// </summary>
		/// <param name="nodeKey">노드키</param>
		/// <param name="data">데이터 객체</param>
		public void AddTag(string nodeKey,object data)
		{
			if(true==_treeNodeTable.Contains(nodeKey))
			{
				TreeNode node = (TreeNode)_treeNodeTable[nodeKey];
				TreeNodeTag treeNodeTag = (TreeNodeTag)node.Tag;
				treeNodeTag.Data = data;
			}
		}

		public void AddTag(string nodeKey, DWGTYPE dwgType)
		{
			if (true == _treeNodeTable.Contains(nodeKey))
			{
				TreeNode node = (TreeNode)_treeNodeTable[nodeKey];
				TreeNodeTag treeNodeTag = (TreeNodeTag)node.Tag;
				treeNodeTag.dwgType = dwgType;
			}
		}
#endregion

		#region [Private Funciton 내부 ID table]
		private int GetImageIndex(string name)
		{
			// A name that is not found returns -1. A null name throws, because Hashtable rejects
			// null keys.
			if(true == _imageIndexTable.Contains(name))							
				return (int)_imageIndexTable[name];
				
			return -1;
        }

		private int GetImageIndexFromIcon(Icon icon)
		{
			if(true == _iconIndexTable.Contains(icon))							
				return (int)_iconIndexTable[icon];
				
			return -1;
        }

		/// <summary>
		/// Entries come back in Hashtable order, not in tree order.
		/// </summary>
		public IDictionaryEnumerator GetNodeTableEnumerator()
		{
			return _treeNodeTable.GetEnumerator();
		}

		/// <summary>
		/// HashTable에 있는 노드를 찾는다.
		/// </summary>
		/// <param name="nodeKey"></param>
		/// <returns>nodeKey가 null 이면 null을 리턴한다.</returns>
		public TreeNode GetNode(string nodeKey)
		{
			//해쉬테이블에 노드키가 존재하여야 하며, null이 아니여야 한다. (하위 루틴에서 nodeKey.ToString()을 사용하고 있음)
			if( (nodeKey != null) && true == _treeNodeTable.Contains(nodeKey))
				return (TreeNode)_treeNodeTable[nodeKey];

			return null;
		}

		/// <summary>
		/// node.Text 값과 nodeText 값을 비교하여 같으면 TreeNode를 리턴한다.
		/// </summary>
		/// <param name="nodeText"></param>
		/// <returns></returns>
		public TreeNode GetNodeFromNodeText(string nodeText)
		{
			TreeNode retNode = null;
			// Returns the first node with matching text in Hashtable order. If several nodes share
			// that text, which one is returned does not depend on where they sit in the tree.
			foreach(TreeNode node in _treeNodeTable.Values)
			{
				if(node.Text == nodeText)
				{
					retNode = node;
					break;
				}
			}

			return retNode;
		}
		/// <summary>
		/// fullPath를 PathSeparator로 나누어 경로를 따라 찾은 마지막 TreeNode를 리턴한다.
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		public TreeNode GetNodeFromFullPath(string fullPath)
		{			
			TreeNodeCollection nodes = Nodes;
			TreeNode retNode = null;
            
			if(fullPath == null || fullPath.Length == 0)
				return null;

			string[] tempNames = fullPath.Split(new string[]{PathSeparator},StringSplitOptions.None);

			// When a segment matches nothing, the search stays at the current level and keeps the
			// previous match. For "A\B\C", where only A and A\B exist, the result is B. For "X\A",
			// A is still found among the root nodes.
			foreach(string name in tempNames)
			{
				foreach(TreeNode node in nodes)
				{
					if(node.Text.Equals(name))
					{
						nodes = node.Nodes;
                        retNode = node;
						break;
					}
				}
			}

			return retNode;
		}

		/// <summary>
		/// Returns DWGTYPE._NULL for a null node, a null tag, or a tag of any other type.
		/// </summary>
		public DWGTYPE GetTreeNodeDwgType(TreeNode node)
		{
			if (node != null && node.Tag != null && node.Tag.GetType() == typeof(TreeNodeTag))
			{
				return ((TreeNodeTag)node.Tag).dwgType;
			}			
			return DWGTYPE._NULL;
		}
		#endregion
		
		/// <summary>
		/// The image tables and the ImageList stay as they are, so nodes can be added again with
		/// the same image names.
		/// </summary>
		public void ClearTree()
		{
			Nodes.Clear();
			_treeNodeTable.Clear();
		}

		#region [등록된 정보 초기화]
		public void RemoveAll(bool isIncludeImageResource)
		{			
			Nodes.Clear();
			_treeNodeTable.Clear();			
			//이미지 리소스까지 삭제여부
			if(true == isIncludeImageResource)
			{
				// The ImageList property is not reset. After SetResourceImageList, this call also
				// empties _iconIndexTable, because both fields then refer to the same table.
				_imageIndexTable.Clear();
				_isExistImageResouce  = false;
			}
		}
		#endregion
		#endregion
	}


	#region [MS Tree node 객체]
	/// <summary>
	/// Treeview에 bind되는 객체	
	/// Match To MiviTro 노드 공용 객체
	/// 에스에프 노드 객체
	/// </summary>
	public class TreeNodeTag
	{
		/// <summary>
		/// panelType and Key are fixed at construction. dwgType and Data stay writable so that
		/// AddTag can fill them in after the node exists.
		/// </summary>
		public readonly PANELTYPE	panelType;
		public readonly string		Key;
		public DWGTYPE				dwgType;	//도면 종류
		public object				Data;

		public TreeNodeTag(PANELTYPE type, string key, DWGTYPE dwgType)
		{
			panelType = type;
			Key = key;

			this.dwgType = dwgType;
		}
		/// <summary>
		/// AddTreeNode uses this constructor, so new nodes start with DWGTYPE._NULL until
		/// AddTag(nodeKey, dwgType) sets a value.
		/// </summary>
		public TreeNodeTag(PANELTYPE type, string key)
		{
			panelType = type;
			Key = key;

			dwgType = DWGTYPE._NULL;
		}
	}
	#endregion
}
