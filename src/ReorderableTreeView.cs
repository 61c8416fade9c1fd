/*
 * Extends a tree view with press-and-hold reordering of top-level nodes, and with selection that
 * follows only clicks on a node's text or icon. A left press on a root item starts a hold timer.
 * If the left button is still down and the cursor has barely moved when the timer fires, a
 * translucent ghost window covers the node's block and the control captures the mouse. Mouse moves
 * then slide the ghost and shift the node one place past a neighbour whose midpoint the block
 * crosses, while a scroll timer scrolls near the edges. Releasing, losing capture with the button
 * up, or moving early all end through one cancel routine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(TreeView))]
    public class ReorderableTreeView : TreeView
    {
        [DefaultValue(true)]
        [Description("Root nodes can be reordered by pressing and holding on their text or icon, then dragging.")]
        public bool AllowRootReorder { get; set; } = true;

        [DefaultValue(true)]
        [Description("Only a click on a node's text or icon selects it; a click elsewhere clears the selection on release.")]
        public bool SelectOnlyOnItem { get; set; } = true;

        [DefaultValue(true)]
        [Description("A right-click on a node's text or icon selects the node, so its context menu acts on the highlighted node.")]
        public bool SelectOnRightClick { get; set; } = true;

        /// <summary>
        /// Delay before a press becomes a reorder; moving past the system drag size before it
        /// elapses cancels instead.
        /// </summary>
        private const int ReorderHoldMilliseconds = 400;
        /// <summary>
        /// Edge auto-scroll interval, active only while a ghost is shown.
        /// </summary>
        private const int ReorderScrollMilliseconds = 50;

        private readonly Timer reorderHoldTimer = new Timer();
        private readonly Timer reorderScrollTimer = new Timer();

        /// <summary>
        /// Set by a qualifying press and cleared by cancel; every move during a reorder reads it.
        /// </summary>
        private TreeNode reorderPressedNode;
        private Point reorderPressPoint;
        private ReorderGhostForm reorderGhost;
        /// <summary>
        /// Distance from the block's top to the cursor at grab time, so the ghost keeps the same
        /// spot under the cursor; e.g. block top 40 and cursor 52 give 12.
        /// </summary>
        private int reorderGrabOffsetY;
        /// <summary>
        /// Height of the node plus its expanded descendants, measured once when the hold fires.
        /// </summary>
        private int reorderBlockHeight;
        /// <summary>
        /// Set by a left press outside any item and outside the expand glyph; consumed by the next
        /// left release.
        /// </summary>
        private bool deselectOnMouseUp;

        public ReorderableTreeView()
        {
            reorderHoldTimer.Interval = ReorderHoldMilliseconds;
            reorderHoldTimer.Tick += ReorderHoldTimer_Tick;
            reorderScrollTimer.Interval = ReorderScrollMilliseconds;
            reorderScrollTimer.Tick += ReorderScrollTimer_Tick;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SelectionMouseDown(e);
            ReorderMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ReorderMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            SelectionMouseUp(e);
            // Every release ends any pending hold or drag; the node was already moved live while
            // dragging, so nothing is committed here.
            CancelReordering();
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            base.OnMouseCaptureChanged(e);
            ReorderMouseCaptureChanged();
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            ReorderItemDrag();
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // When the press is off an item, the base is skipped, so BeforeSelect subscribers
            // never see that mouse selection.
            SelectionBeforeSelect(e);
            if (!e.Cancel)
                base.OnBeforeSelect(e);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            // Off-item clicks return before the base, so NodeMouseClick is not raised for them
            // while SelectOnlyOnItem is on.
            bool onItem = IsOnItem(HitTest(e.Location).Location);
            if (SelectOnlyOnItem && !onItem)
                return;

            // The node is selected before the base raises the event, so a handler there already
            // sees it as the selected node.
            if (SelectOnRightClick && e.Button == MouseButtons.Right && onItem)
                SelectedNode = e.Node;

            base.OnNodeMouseClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                reorderHoldTimer.Dispose();
                reorderScrollTimer.Dispose();
                reorderGhost?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The expand glyph, indent and blank row area all count as off the item.
        /// </summary>
        private static bool IsOnItem(TreeViewHitTestLocations location)
        {
            return location == TreeViewHitTestLocations.Image
                || location == TreeViewHitTestLocations.Label
                || location == TreeViewHitTestLocations.StateImage;
        }

        /// <summary>
        /// Raised after every one-step move, so one drag can raise it several times.
        /// </summary>
        public event Action<TreeNode, int> RootNodeMoved;

        private void OnRootNodeMoved(TreeNode node, int newIndex)
        {
            RootNodeMoved?.Invoke(node, newIndex);
        }

        private void ReorderMouseDown(MouseEventArgs e)
        {
            // Only level-0 nodes pressed on their item arm the timer.
            if (!AllowRootReorder || e.Button != MouseButtons.Left) return;

            TreeViewHitTestInfo hitTest = HitTest(e.Location);
            if (hitTest.Node == null || hitTest.Node.Level != 0 || !IsOnItem(hitTest.Location)) return;

            reorderPressedNode = hitTest.Node;
            reorderPressPoint = e.Location;
            reorderHoldTimer.Start();
        }

        private void ReorderMouseMove(MouseEventArgs e)
        {
            if (reorderGhost != null)
            {
                MoveReorderGhost(e.Y);
            }
            else if (reorderHoldTimer.Enabled)
            {
                // Before the hold elapses, movement beyond the system drag rectangle counts as an
                // ordinary drag, so the hold is abandoned.
                bool dragging = Math.Abs(e.X - reorderPressPoint.X) > SystemInformation.DragSize.Width
                             || Math.Abs(e.Y - reorderPressPoint.Y) > SystemInformation.DragSize.Height;
                if (dragging) CancelReordering();
            }
        }

        private void ReorderMouseCaptureChanged()
        {
            // Acts only when a ghost is shown and capture has really been lost.
            if (reorderGhost == null || Capture)
                return;

            // If the left button is still held, capture is reclaimed on a later message rather
            // than inside this notification; with the button up, the release was missed and
            // reordering ends.
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
                CancelReordering();
            else
                BeginInvoke(new MethodInvoker(RecaptureForReordering));
        }

        private void ReorderItemDrag()
        {
            // An item drag reported during a reorder does not take over; capture is reclaimed so
            // moves keep arriving here.
            if (reorderGhost != null)
                RecaptureForReordering();
        }

        private void RecaptureForReordering()
        {
            // It can run through BeginInvoke after a cancel, so the ghost is checked again.
            if (reorderGhost == null)
                return;

            if ((Control.MouseButtons & MouseButtons.Left) == 0)
                CancelReordering();
            else
                Capture = true;
        }

        private void ReorderHoldTimer_Tick(object sender, EventArgs e)
        {
            reorderHoldTimer.Stop();
            // Continues only if the left button alone is held; any other button state cancels.
            if (reorderPressedNode == null || Control.MouseButtons != MouseButtons.Left)
            {
                CancelReordering();
                return;
            }

            Rectangle blockBounds = GetBlockBounds(reorderPressedNode);
            Point mousePos = PointToClient(Control.MousePosition);
            // e.g. block top 40 and cursor 52 give an offset of 12.
            reorderGrabOffsetY = mousePos.Y - blockBounds.Top;
            reorderBlockHeight = blockBounds.Height;

            SelectedNode = reorderPressedNode;

            reorderGhost = new ReorderGhostForm();
            // Clipped to the client area, so a block running below the view gets a ghost only over
            // its visible part.
            reorderGhost.Bounds = RectangleToScreen(Rectangle.Intersect(blockBounds, ClientRectangle));
            reorderGhost.Show(FindForm());

            reorderScrollTimer.Start();
            // With capture taken, moves and the release keep arriving here even when the cursor
            // leaves the control.
            Capture = true;
        }

        private void MoveReorderGhost(int mouseY)
        {
            Rectangle client = ClientRectangle;
            int blockHeight = reorderBlockHeight;
            // e.g. cursor at 100 with offset 12 puts the block top at 88.
            int dragTop = mouseY - reorderGrabOffsetY;
            // A block that fits is kept inside the view; e.g. client 300, block 60 and top 270
            // give 240. A taller block stays unclamped, so the grab point follows the cursor.
            if (blockHeight <= client.Height)
                dragTop = Math.Max(0, Math.Min(client.Height - blockHeight, dragTop));

            Rectangle visibleDrag = Rectangle.Intersect(
                new Rectangle(0, dragTop, client.Width, blockHeight), client);
            // A block lying wholly outside the view gives an empty intersection, and the ghost
            // keeps its last bounds.
            if (!visibleDrag.IsEmpty)
                reorderGhost.Bounds = RectangleToScreen(visibleDrag);

            int dragBottom = dragTop + blockHeight;

            TreeNode dragged = reorderPressedNode;
            TreeNode previous = dragged.PrevNode;
            // At most one step per call: moving up is checked first, and moving down only when
            // that does not apply.
            if (previous != null && dragTop < GetBlockCenterY(previous))
            {
                MoveRootNode(dragged, previous.Index);
                return;
            }

            TreeNode next = dragged.NextNode;
            // next.Index is read before removal; e.g. node 2 and next 3: after removal next sits
            // at 2, so inserting at 3 places the node after it.
            if (next != null && dragBottom > GetBlockCenterY(next))
                MoveRootNode(dragged, next.Index);
        }

        private void MoveRootNode(TreeNode node, int newIndex)
        {
            // Expansion is read before removal and reapplied after insertion.
            bool wasExpanded = node.IsExpanded;

            // Rows count visible nodes from the first root, so the scroll position can be restored
            // by position rather than by node.
            int topRow = GetVisibleRow(TopNode);
            int draggedFirstRow = GetVisibleRow(node);
            int draggedHeight = GetVisibleRow(GetLastVisibleNode(node)) - draggedFirstRow + 1;

            // Appends one blank root per visible row of the block, so the tree keeps at least as
            // many rows while the node is out; all are removed after reinsertion.
            var dummies = new System.Collections.Generic.List<TreeNode>();
            for (int i = 0; i < draggedHeight; i++)
            {
                var dummy = new TreeNode();
                dummies.Add(dummy);
                Nodes.Add(dummy);
            }

            Nodes.Remove(node);
            Nodes.Insert(newIndex, node);
            if (wasExpanded)
                node.Expand();

            foreach (TreeNode dummy in dummies)
                Nodes.Remove(dummy);

            // The row number is mapped back to a node, since a different node may now occupy that
            // row.
            TreeNode topNode = GetVisibleNodeAtRow(topRow);
            if (topNode != null && topNode != TopNode)
                TopNode = topNode;

            KeepBlockInView(node);

            SelectedNode = node;
            OnRootNodeMoved(node, newIndex);
        }

        private void ReorderScrollTimer_Tick(object sender, EventArgs e)
        {
            if (reorderGhost == null)
                return;

            int mouseY = PointToClient(Control.MousePosition).Y;
            // One item height at either edge is the auto-scroll zone.
            int scrollMargin = ItemHeight;

            TreeNode top = TopNode;
            if (top == null)
                return;

            // Scrolls one visible row per tick, then re-runs the ghost logic, because rows moved
            // under a cursor that may not have moved.
            if (mouseY < scrollMargin && top.PrevVisibleNode != null)
                TopNode = top.PrevVisibleNode;
            else if (mouseY > ClientSize.Height - scrollMargin && top.NextVisibleNode != null)
                TopNode = top.NextVisibleNode;
            else
                return;

            MoveReorderGhost(mouseY);
        }

        private void CancelReordering()
        {
            reorderHoldTimer.Stop();
            reorderScrollTimer.Stop();
            reorderPressedNode = null;

            if (reorderGhost == null)
                return;

            // The field is cleared before disposal and release of capture, so the capture-change
            // handler that may run then finds no ghost and returns.
            ReorderGhostForm ghost = reorderGhost;
            reorderGhost = null;
            ghost.Dispose();

            Capture = false;
        }

        private void KeepBlockInView(TreeNode rootNode)
        {
            Rectangle block = GetBlockBounds(rootNode);
            int clientHeight = ClientSize.Height;
            // A block above the top, or one taller than the view and running past the bottom, is
            // scrolled so its root is the top row. A block that fits but runs past the bottom is
            // scrolled just enough to show its last row.
            if (block.Top < 0 || (block.Bottom > clientHeight && block.Height > clientHeight))
                TopNode = rootNode;
            else if (block.Bottom > clientHeight)
                GetLastVisibleNode(rootNode).EnsureVisible();
        }

        private int GetVisibleRow(TreeNode node)
        {
            int row = 0;
            // If the node is never reached, as for null, the result is the total number of visible
            // rows.
            for (TreeNode n = Nodes.Count > 0 ? Nodes[0] : null; n != null && n != node; n = n.NextVisibleNode)
                row++;
            return row;
        }

        private TreeNode GetVisibleNodeAtRow(int row)
        {
            TreeNode node = Nodes.Count > 0 ? Nodes[0] : null;
            // Stops at the last visible node, so a row past the end yields that node; returns null
            // only for an empty tree.
            for (int i = 0; i < row && node?.NextVisibleNode != null; i++)
                node = node.NextVisibleNode;
            return node;
        }

        private TreeNode GetLastVisibleNode(TreeNode rootNode)
        {
            TreeNode node = rootNode;
            // A collapsed node is its own last row.
            while (node.IsExpanded && node.LastNode != null)
                node = node.LastNode;
            return node;
        }

        private Rectangle GetBlockBounds(TreeNode rootNode)
        {
            TreeNode last = GetLastVisibleNode(rootNode);
            int top = rootNode.Bounds.Top;
            int bottom = last.Bounds.Bottom;
            // Spans the full client width rather than the label.
            return new Rectangle(0, top, ClientSize.Width, bottom - top);
        }

        private int GetBlockCenterY(TreeNode rootNode)
        {
            Rectangle block = GetBlockBounds(rootNode);
            // Integer midpoint; e.g. top 40 and height 57 give 68.
            return block.Top + block.Height / 2;
        }

        private void SelectionBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (!SelectOnlyOnItem || e.Action != TreeViewAction.ByMouse) return;

            // The event carries no position, so the current cursor is hit-tested; keyboard and
            // code selections are not filtered.
            Point pos = PointToClient(Control.MousePosition);
            TreeViewHitTestInfo info = HitTest(pos);
            if (!IsOnItem(info.Location))
                e.Cancel = true;
        }

        // Layered on top of the base class: remember whether this click started somewhere that
        // should clear the selection, so that it can be cleared on release.
        private void SelectionMouseDown(MouseEventArgs e)
        {
            if (!SelectOnlyOnItem || e.Button != MouseButtons.Left) return;

            TreeViewHitTestInfo info = HitTest(e.Location);
            // The expand glyph is excluded, so expanding or collapsing does not clear the
            // selection.
            deselectOnMouseUp = info.Location != TreeViewHitTestLocations.PlusMinus
                                && !IsOnItem(info.Location);
        }

        private void SelectionMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !deselectOnMouseUp) return;

            // Resetting first means one press clears the selection once.
            deselectOnMouseUp = false;
            SelectedNode = null;
        }

        /// <summary>
        /// Borderless, translucent, highlight-coloured window shown over the tree to stand for the
        /// dragged block.
        /// </summary>
        private class ReorderGhostForm : Form
        {
            private const int WsExNoActivate = 0x08000000;
            private const int WsExTransparent = 0x00000020;
            private const int WsExToolWindow = 0x00000080;

            public ReorderGhostForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                BackColor = SystemColors.Highlight;
                Opacity = 0.35;
            }

            protected override bool ShowWithoutActivation => true;

            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    // These styles keep the window from taking activation, let mouse input pass
                    // through, and keep it out of the task switcher.
                    cp.ExStyle |= WsExNoActivate | WsExTransparent | WsExToolWindow;
                    return cp;
                }
            }
        }
    }
}
