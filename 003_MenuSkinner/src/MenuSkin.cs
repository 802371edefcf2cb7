/*
 * Paints the items of WinForms MainMenu and ContextMenu objects itself, with a gradient
 * background, a coloured sidebar, a highlight, per-item icons or check marks and per-item fonts.
 * As an extender provider it stores two designer properties for each MenuItem, Icon and ItemFont,
 * in two hashtables keyed by the item. When the component is sited under a designer host whose
 * root is a Form, that form becomes ParentForm; on its first Layout the form's menu fields are
 * found by reflection and passed to Skin, which hooks MeasureItem and DrawItem on every item
 * recursively. Disposing the form calls UnSkin the same way, and Skin and UnSkin can also be
 * called directly. The draw handler sets the right-to-left flag before each item and then calls
 * helpers that paint in layers and share that flag and the colour fields.
 */
namespace MenuSkinner
{
    using SD = System.Drawing;
    using Drawing2D = System.Drawing.Drawing2D;
    using Text = System.Drawing.Text;
    using System;
    using System.Windows.Forms;
    
    using Microsoft.VisualBasic.CompilerServices;
    using System.Collections;
    using Microsoft.VisualBasic;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Reflection;

    /// <summary>
    /// The designer shows Icon and ItemFont per MenuItem through the GetIcon/SetIcon and
    /// GetItemFont/SetItemFont pairs below, matched by name.
    /// </summary>
    [ProvideProperty("ItemFont", typeof(MenuItem)), 
        ProvideProperty("ImageIndex", typeof(MenuItem)), 
        ProvideProperty("ImageList", typeof(MenuItem)), 
        ProvideProperty("Skin", typeof(ContextMenu)), 
        ProvideProperty("Icon", typeof(MenuItem))]
    public class MenuSkin : Component, IExtenderProvider
    {

        /// <summary>
        /// Shadow draws a full-width highlight, a single grey separator line and a dark drop shadow
        /// under a selected icon; Box insets the highlight past the sidebar, etches the separator
        /// with two lines and puts a raised 3D frame around a selected icon.
        /// </summary>
        public enum HilightStyle : int
        {
            Shadow, 
            Box
        }

        /// <summary>
        /// Adding itself to the container sets Site, and the Site setter is what finds the root
        /// form at design time.
        /// </summary>
        public MenuSkin(System.ComponentModel.IContainer Container) : this()
        {
            //Add the MenuSkinner to the Components Collection of the Container
            //This is necessary in order to get Site
            Container.Add(this);
        }

        public MenuSkin()
        {
            // Both tables map a MenuItem to its value; an item with no entry or a null entry falls
            // back to no icon or to the default Font.
            Props = new Hashtable();
            FontProps = new Hashtable();

            // These defaults match the DefaultValue attributes on the colour properties, so the
            // designer does not write them out unless they are changed.
            m_BackcolorStart = SD::Color.Ivory;
            m_BackcolorEnd = SD::Color.LightBlue;
            m_Sidebar = SD::Color.PowderBlue;
            m_Hilite = SD::Color.LightSalmon;
            m_HiliteBorder = SD::Color.OrangeRed;
            m_ForeColor = SD::Color.Crimson;
            m_ForeColorHilite = SD::Color.AntiqueWhite;
            m_HiliteStyle = HilightStyle.Shadow;
            //the default font
            m_Font = System.Windows.Forms.SystemInformation.MenuFont;

            //initialize the Component
            InitializeComponent();
        }

        //Component overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Only designer-created child components are released here; the menus and their event
            // handlers are left as they are.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Component Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]  private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private Form _Parent;

        /// <summary>
        /// Holds the form whose menus are skinned automatically; its Layout and Disposed events
        /// drive Skin and UnSkin.
        /// </summary>
        private Form Parent
        {
            get { return _Parent; }
            // Synchronized makes the setter lock on this instance, so two threads cannot
            // interleave the unhook and the hook.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The old form's handlers are removed before the new one is attached, so
                // re-assigning the same form does not subscribe twice.
                if (_Parent != null)
                {
                    _Parent.Disposed -= Parent_Disposed;
                    _Parent.Layout -= Parent_Layout;
                }

                _Parent = value;
                if (_Parent != null)
                {
                    _Parent.Disposed += Parent_Disposed;
                    _Parent.Layout += Parent_Layout;
                }

            }
        }
        [DllImport("uxtheme.dll")]
        private static extern bool IsAppThemed();
        [DllImport("user32.dll")]
        private static extern int GetSysColor(int index);
        /// <summary>
        /// Index passed to GetSysColor in TopLevelMenuColor; the highlight index is not read by
        /// this class.
        /// </summary>
        private const int COLOR_MENUHILIGHT = 29;
        private const int COLOR_MENUBAR = 30;
        private Hashtable Props;
        private Hashtable FontProps;
        /// <summary>
        /// Set at the start of each stdDrawItem from the owning menu's RightToLeft, then read by
        /// every drawing helper; they are only right when called after that assignment.
        /// </summary>
        private bool m_RTLMenu;

        // ***** IExtenderProvider Implementation

        public bool CanExtend(object extendee)
        {
            // Any Menu, including a MenuItem, a MainMenu or a ContextMenu, is accepted, though the
            // property accessors below take a MenuItem.
            if (extendee is Menu)
                return true;
            return false;
        }
        [Category("Appearance"), Description("The Image to be displayed in MenuItems Sidebar."), DefaultValue(typeof(SD.Image), "None"), ExtenderProvidedProperty()]  public SD.Image GetIcon(MenuItem target)
        {

            // Reading an item that has never been set stores a null entry, so later reads hit the
            // Contains branch; the result is null either way.
            if (Props.Contains(target))
            {
                return (SD.Image)Props[target];
            }
            Props.Add(target, null);
            return null;


        }
        public void SetIcon(MenuItem target, SD.Image value)
        {
            // Hashtable.Add throws on an existing key, so the old entry is removed first; a null
            // value is stored like any other and means no icon.
            if (Props.Contains(target))
                Props.Remove(target);
            Props.Add(target, value);
        }
        [Category("Appearance"), Description("The Font to be displayed in this MenuItems Sidebar."), DefaultValue(typeof(SD::Font), null), ExtenderProvidedProperty()]  public SD::Font GetItemFont(MenuItem target)
        {

            // As with GetIcon, a first read stores a null entry and returns null, which the
            // drawing code treats as use the default Font.
            if (FontProps.Contains(target))
            {
                return (SD::Font)FontProps[target];
            }
            FontProps.Add(target, null);
            return null;


        }
        public void SetItemFont(MenuItem target, SD::Font value)
        {
            if (FontProps.Contains(target))
                FontProps.Remove(target);
            FontProps.Add(target, value);
        }

        /// <summary>
        /// The colour fields are read on every MeasureItem or DrawItem, so a change shows the next
        /// time an item is painted; the setters do not force a repaint.
        /// </summary>
        private SD.Color m_BackcolorStart;
        [
        Category("Appearance"), 
        Description("Returns/sets the start color of the menuitems gradient background."), 
        DefaultValue(typeof(SD.Color), "Ivory")
        ]
        public SD.Color BackColorStart
        {
            get { 
                return m_BackcolorStart; 
            }
            set
            {
                // Setting the colour already held returns early, which leaves the field untouched.
                if (m_BackcolorStart.Equals(value))
                    return;

                m_BackcolorStart = value;

            }
        }
        private SD.Color m_BackcolorEnd;
        [
        Category("Appearance"), 
        Description("Returns/sets the end color of the menuitems gradient background."), 
        DefaultValue(typeof(SD.Color), "LightBlue")
        ]
        public SD.Color BackColorEnd
        {
            get { 
                return m_BackcolorEnd; 
            }
            set
            {
                if( m_BackcolorEnd.Equals(value))
                    return;

                m_BackcolorEnd = value;

            }
        }
        private SD.Color m_Sidebar;
        [
        Category("Appearance"), 
        Description("Returns/sets the color of the menuitems bitmap bar."), 
        DefaultValue(typeof(SD.Color), "PowderBlue")
        ]
        public SD.Color SideBarColor
        {
            get { 
                return m_Sidebar; 
            }
            set
            {
                if (m_Sidebar.Equals(value))
                    return;

                m_Sidebar = value;

            }
        }
        private SD.Color m_Hilite;
        [
        Category("Appearance"), 
        Description("Returns/sets the highlight color of the menuitem."), 
        DefaultValue(typeof(SD.Color), "LightSalmon")
        ]
        public SD.Color HiliteColor
        {
            get { 
                return m_Hilite; 
            }
            set
            {
                if (m_Hilite.Equals(value))
                    return;

                m_Hilite = value;

            }
        }
        private SD.Color m_HiliteBorder;
        [
        Category("Appearance"), 
        Description("Returns/sets the border color of highlighted menuitems."), 
        DefaultValue(typeof(SD.Color), "OrangeRed")
        ]
        public SD.Color HiliteBorderColor
        {
            get { 
                return m_HiliteBorder; 
            }
            set
            {
                if (m_HiliteBorder.Equals(value))
                    return;

                m_HiliteBorder = value;

            }
        }
        private SD.Color m_ForeColor;
        [
        Category("Appearance"), 
        Description("Returns/sets the text color of menuitems."), 
        DefaultValue(typeof(SD.Color), "Crimson")
        ]
        public SD.Color ForeColor
        {
            get { 
                return m_ForeColor; 
            }
            set
            {
                if (m_ForeColor.Equals(value))
                    return;

                m_ForeColor = value;

            }
        }
        private SD.Color m_ForeColorHilite;
        [
        Category("Appearance"), 
        Description("Returns/sets the text color of highlighted menuitems."), 
        DefaultValue(typeof(SD.Color), "AntiqueWhite")
        ]
        public SD.Color ForeColorHilite
        {
            get { 
                return m_ForeColorHilite; 
            }
            set
            {
                if (m_ForeColorHilite.Equals(value))
                    return;

                m_ForeColorHilite = value;

            }
        }
        private HilightStyle m_HiliteStyle;
        [
        Category("Behavior"), 
        Description("Returns/sets the highlight style of menuitems."), 
        DefaultValue(typeof(HilightStyle), "Shadow")
        ]
        public HilightStyle HiliteStyle
        {
            get { 
                return m_HiliteStyle; 
            }
            set
            {
                if (m_HiliteStyle == value)
                    return;

                m_HiliteStyle = value;

            }
        }
        private SD.Font m_Font;
        [
        Category("Appearance"), 
        Description("The Default Font to draw in a MenuItem.")
        ]
        public SD.Font Font
        {
            get { return m_Font; }
            set
            {
                // A null value never equals the current font, so it falls through to IsNothing and
                // ResetFont, which re-enters this setter with the system menu font.
                if (!m_Font.Equals(value))
                {
                    if (Information.IsNothing(value))
                        ResetFont();
                    else
                        m_Font = value;
                }
            }
        }
        /// <summary>
        /// The designer finds ShouldSerializeFont and ResetFont by name; the Font is written to
        /// code only when it differs from SystemInformation.MenuFont, and Reset in the property
        /// grid restores that font.
        /// </summary>
        private bool ShouldSerializeFont()
        {
            return !m_Font.Equals(System.Windows.Forms.SystemInformation.MenuFont);
        }
        private void ResetFont()
        {
            Font = System.Windows.Forms.SystemInformation.MenuFont;
        }

        /// <summary>
        /// Hidden from the property grid; at run time, or when no designer host is found, assigning
        /// a form here is what enables the automatic Skin on Layout.
        /// </summary>
        [Browsable(false)]public Form ParentForm
        {
            get { return Parent; }
            set { Parent = value; }
        }
        public override ISite Site
        {
            get { return base.Site; }
            set
            {
                // Re-assigning the current site or a null site returns early, so base.Site is
                // never cleared through this setter.
                if (ReferenceEquals(value, base.Site) | value == null)
                    return;
                base.Site = value;
                // The designer host is looked up through the new site; without one, such as with a
                // plain container at run time, ParentForm stays as it was.
                var host = (IDesignerHost)GetService(typeof(IDesignerHost));

                if (host == null)
                    return;
                // Only a Form root is taken; a UserControl or other root leaves ParentForm unset.
                if (host.RootComponent is Form)
                    ParentForm = (Form)host.RootComponent;
            }
        }

        private void Parent_Layout(object sender, LayoutEventArgs e)
        {
            // Only non-public instance fields declared on the form's own type are found. Their
            // type name must be exactly MainMenu or ContextMenu. Skin runs on the first layout
            // only, so handlers do not pile up and a later UnSkin is not undone.
            ParentForm.Layout -= Parent_Layout;
            // Every matching field is skinned, so a form with a MainMenu and several ContextMenu
            // fields has all of them hooked in one pass.
            var fields = ParentForm.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (FieldInfo field in fields)
            {
                // The comparison is binary and by simple type name, so a class derived from
                // MainMenu or ContextMenu is not matched.
                if (StringType.StrCmp(field.FieldType.Name, "MainMenu", false) == 0 || StringType.StrCmp(field.FieldType.Name, "ContextMenu", false) == 0)
                {
                    // A declared menu field that was never assigned yields null, which Skin
                    // ignores.
                    var menu = (Menu)field.GetValue(ParentForm);
                    Skin(menu);
                }
            }
        }

        /// <summary>
        /// Walks the same menu fields as Parent_Layout so every skinned menu gets its handlers
        /// removed and OwnerDraw turned off when the form goes away.
        /// </summary>
        private void Parent_Disposed(object sender, System.EventArgs e)
        {
            var fields = ParentForm.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (FieldInfo field in fields)
            {
                if (StringType.StrCmp(field.FieldType.Name, "MainMenu", false) == 0 || StringType.StrCmp(field.FieldType.Name, "ContextMenu", false) == 0)
                {
                    var menu = (Menu)field.GetValue(ParentForm);
                    UnSkin(menu);
                }
            }
        }

        /// <summary>
        /// MenuItem derives from Menu, so the recursive call walks each submenu depth first; each
        /// call adds one more pair of handlers per item, so a menu skinned twice needs two UnSkin
        /// calls.
        /// </summary>
        public void Skin(Menu m)
        {
            if (m == null)
                return;
            foreach (MenuItem item in m.MenuItems)
            {
                item.DrawItem += stdDrawItem;
                item.MeasureItem += stdMeasureItem;
                item.OwnerDraw = true;
                Skin(item);
            }
        }
        /// <summary>
        /// Removing a handler that was never added does nothing, so UnSkin can be called on a menu
        /// that was never skinned.
        /// </summary>
        public void UnSkin(Menu m)
        {
            if (m == null)
                return;
            foreach (MenuItem item in m.MenuItems)
            {
                // OwnerDraw is turned off before the handlers are removed, so the item returns to
                // system drawing.
                item.OwnerDraw = false;
                item.DrawItem -= stdDrawItem;
                item.MeasureItem -= stdMeasureItem;
                UnSkin(item);
            }
        }
        /// <summary>The MeasureItem handler</summary>
        protected virtual void stdMeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e == null)
                return;
            // The sender is taken to be a MenuItem because Skin subscribes this handler only on
            // menu items.
            var ItemMenu = (MenuItem)sender;
            // Text is measured with the hotkey prefix hidden so the '&' adds no width, while
            // DrawText shows it as an underline in the same space; the character with code 2 that
            // JoinItemText puts before the shortcut is measured as two spaces.
            var stringFormat = new SD.StringFormat();
            stringFormat.HotkeyPrefix = Text.HotkeyPrefix.Hide;

            //Measure Text
            string sText = JoinItemText(ItemMenu).Replace(StringType.FromChar(Convert.ToChar(2)), "  ");
            // A fresh Font in points is built from the per-item font or the default, and disposed
            // at the end, so the stored fonts themselves are never disposed here.
            SD::Font itemFont = (SD::Font)FontProps[ItemMenu];
            SD::Font F;

            if (FontProps[ItemMenu] == null)
            {
                F = new SD::Font(m_Font.FontFamily, m_Font.SizeInPoints, m_Font.Style, SD.GraphicsUnit.Point);
            }
            else
            {
                F = new SD::Font(itemFont.FontFamily, itemFont.SizeInPoints, itemFont.Style, SD.GraphicsUnit.Point);
            }
            SD.SizeF Mzone = new SD.SizeF();
            // The switch is on the joined text, so only an item whose text is exactly "-" with no
            // shortcut counts as a separator.
            switch (sText)
            {
                case "-":
                    // Separators are 3 px high. (Mono raises no MeasureItem for them and uses its
                    // own height; the Shadow line in stdDrawItem is drawn level either way.)
                    e.ItemHeight = 3;
                    break;
                default:

                    e.ItemHeight = (int)Math.Round(e.Graphics.MeasureString(sText, F, Mzone, stringFormat).Height);
                    // The 22 px minimum leaves room for the 16 px icon or check mark, which
                    // DrawItemIcon centres at Height / 2 - 8; for example a 15 px text height
                    // becomes 22 and the icon starts 3 px down. For a dropdown item, 100 px of
                    // text gives 102 + 48 = 150, and DrawText then lays the text from X + 32 over
                    // 150 - 48 = 102 px.
                    if (e.ItemHeight < 22)
                        e.ItemHeight = 22;

                    //width is text with
                    e.ItemWidth = (int)Math.Round(e.Graphics.MeasureString(sText, F, Mzone, stringFormat).Width) + 2;

                    //big icon; top-level text is drawn 8 px in, so it gets 8 px on each side
                    e.ItemWidth += WindowMenu(ItemMenu) ? 16 : 48;
                    break;
            }

            // Both objects were created in this call, so they are disposed here; e.ItemHeight and
            // e.ItemWidth keep their values.
            stringFormat.Dispose();
            F.Dispose();
        }
        /// <summary>The DrawItem handler</summary>
        protected virtual void stdDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e == null)
                return;
            // A system pen is shared by the framework, so it is used without being disposed.
            SD::Pen sep = SD.SystemPens.GrayText;
            var item = (MenuItem)sender;

            // If we got a contextmenu, check property, the mainmenu otherwise
            if (item.GetMainMenu() == null)
            {
                // An item with no MainMenu is taken to belong to a ContextMenu, whose RightToLeft
                // then decides the layout for every helper below.
                m_RTLMenu = (item.GetContextMenu().RightToLeft == RightToLeft.Yes);
            }
            else
            {
                m_RTLMenu = item.GetMainMenu().RightToLeft == RightToLeft.Yes;
            }

            // The background is painted first and each later layer paints over it, so the order
            // sidebar, highlight, text, icon must be kept.
            ClearBackground(item, e);

            // Items on the menu bar itself get only background, highlight and text, with no
            // sidebar or icon.
            if (WindowMenu(item))
            {
                DrawHilite(item, e);
                DrawText(item, e);
                return;
            }

            // detect Seperator
            else if (StringType.StrCmp(item.Text, "-", false) == 0)
            {

                DrawSideBar(e);

                var bt = e.Bounds;

                // For bounds X = 0 and width 200 the line spans 168 px; in left-to-right it is
                // moved 32 px to run from 32 to 200, and in right-to-left it stays at 0 to 168,
                // clear of the sidebar on the right.
                bt = new SD::Rectangle(
                          bt.X, 
                          e.Bounds.Y + 1, 
                          (e.Bounds.Width - 32), 
                          ((e.Bounds.Height)- 3));

                if (!m_RTLMenu)
                    bt.Offset(32, 0);

                if (m_HiliteStyle == HilightStyle.Shadow)
                {
                    // The line sits 1 px below the top of the 3 px separator height set in
                    // stdMeasureItem.
                    e.Graphics.DrawLine(sep, bt.X, bt.Y, bt.Right, bt.Y);
                }
                else
                {
                    bt.Inflate(6, 0);
                    e.Graphics.DrawLine(SD.SystemPens.ControlDark, bt.X, bt.Y, bt.Right, bt.Y);
                    e.Graphics.DrawLine(SD.SystemPens.ControlLightLight, bt.X, bt.Y + 1, bt.Right, bt.Y + 1);
                }

            }
            else
            {
                DrawSideBar(e);
                DrawHilite(item, e);
                DrawText(item, e);
                DrawItemIcon(item, e);
            }
        }

        /// <summary>
        /// The gradient brush spans the whole item width, but only the part beside the 24 px
        /// sidebar is filled, so the sidebar strip is left for DrawSideBar.
        /// </summary>
        private void ClearBackground(MenuItem item, DrawItemEventArgs e)
        {
            //Create Gradient Brush
            SD::Rectangle rec;

            var B = new Drawing2D.LinearGradientBrush(e.Bounds, m_BackcolorStart, m_BackcolorEnd, Drawing2D.LinearGradientMode.Horizontal);

            // For bounds X = 0 and width 200 this fills 24 to 200; in right-to-left it is shifted
            // 24 px left to fill 0 to 176, leaving the right-hand strip.
            rec = new SD::Rectangle(
                      e.Bounds.X + 24, 
                      e.Bounds.Y, 
                      e.Bounds.Width - 24, 
                      e.Bounds.Height);

            if (m_RTLMenu)
            {
                // reverse gradient color
                B.LinearColors = new SD::Color[] { m_BackcolorEnd, m_BackcolorStart };
            }

            // Bar items get a solid colour, with both gradient stops the same, over their full
            // width.
            if (WindowMenu(item))
            {
                B.LinearColors = new SD::Color[] { TopLevelMenuColor(), TopLevelMenuColor() };


                rec.X -= 24;
                rec.Width += 24;

            }

            // The right-to-left shift is skipped for bar items, whose rectangle already covers the
            // whole bounds.
            if ((m_RTLMenu & !WindowMenu(item)))
            {
                rec.Offset(-24, 0);
            }

            e.Graphics.FillRectangle(B, rec);
            B.Dispose();

        }
        private void DrawHilite(MenuItem item, DrawItemEventArgs e)
        {
            // Disabled items are never highlighted, whatever their state.
            if (!item.Enabled)
                return;

            // HotLight is the state a menu-bar item gets under the mouse; Selected covers dropdown
            // items and an open bar item.
            if ((e.State & DrawItemState.Selected) != 0 | (e.State & DrawItemState.HotLight) != 0)
            {

                //Create Pens Colors for Hilite & Border
                var bru = new System.Drawing.SolidBrush(m_Hilite);
                var bor = new System.Drawing.Pen(m_HiliteBorder);

                //Paint the Hilite
                SD::Rectangle rect = e.Bounds;

                // DrawRectangle paints one pixel past the width and height, so shrinking by one
                // keeps the border inside the bounds.
                rect.Width -= 1;
                rect.Height -= 1;

                if ((m_HiliteStyle == HilightStyle.Box & !WindowMenu(item)))
                {
                    if (m_RTLMenu)
                        rect.Offset(-12, 0);
                    else
                        rect.Offset(12, 0);

                    // The offset and the inflate together move the left edge 24 px and take 24 px
                    // off the width; for X = 0 and width 199 the highlight covers 24 to 199, or 0
                    // to 175 in right-to-left, so it never covers the sidebar.
                    rect.Inflate(-12, 0);
                }

                e.Graphics.FillRectangle(bru, rect);
                e.Graphics.DrawRectangle(bor, rect);

                //Clean Up
                bor.Dispose();
                bru.Dispose();

            }

        }
        private void DrawText(MenuItem item, DrawItemEventArgs e)
        {
            // Dropdown text starts 32 px in, past the 24 px sidebar, and stops 16 px short of the
            // right edge, matching the 48 px stdMeasureItem adds.
            var rF = new SD::RectangleF(e.Bounds.X + 32, e.Bounds.Top, (e.Bounds.Width - 48), e.Bounds.Height);
            var textBrush = new SD::SolidBrush(m_ForeColor);

            // Splitting on the code 2 character gives the label in the first element and, if
            // JoinItemText appended one, the shortcut text in the second.
            string[] aText = Strings.Split(JoinItemText(item), System.Convert.ToChar(2).ToString(), -1, Microsoft.VisualBasic.CompareMethod.Binary);
            var stringFormat = new SD.StringFormat(SD.StringFormatFlags.NoWrap);
            stringFormat.LineAlignment = SD.StringAlignment.Center;
            stringFormat.HotkeyPrefix = Text.HotkeyPrefix.Show;

            if (WindowMenu(item))
            {
                rF = new SD::RectangleF(e.Bounds.X + 8, e.Bounds.Y, e.Bounds.Width - 8, e.Bounds.Height);
            }

            if (m_RTLMenu)
            {
                if (WindowMenu(item))
                {
                    rF.Offset(-8, 0);
                }
                else
                {
                    rF.Offset(-10, 0);
                }
            }

            // The highlight colour is set first and the disabled grey second, so a disabled item
            // that is also selected is drawn grey.
            if ((e.State & DrawItemState.HotLight) != 0 | (e.State & DrawItemState.Selected) != 0)
            {
                textBrush.Dispose();
                textBrush = new SD::SolidBrush(m_ForeColorHilite);
            }
            if (!item.Enabled)
            {
                textBrush.Dispose();
                textBrush = new SD::SolidBrush(SD::SystemColors.GrayText);
            }

            SD::Font itemFont = (SD::Font)FontProps[item];
            SD::Font F;

            if (FontProps[item] == null)
            {
                F = new SD::Font(m_Font.FontFamily, m_Font.SizeInPoints, m_Font.Style, SD.GraphicsUnit.Point);
            }
            else
            {
                F = new SD::Font(itemFont.FontFamily, itemFont.SizeInPoints, itemFont.Style, SD.GraphicsUnit.Point);
            }

            // In right-to-left the label is right-aligned; the shortcut then goes to the opposite
            // side.
            if (m_RTLMenu)
                stringFormat.Alignment = SD.StringAlignment.Far;

            e.Graphics.DrawString(aText[0], F, textBrush, rF, stringFormat);

            // UBound of 1 means exactly two parts, label and shortcut; a label with no shortcut
            // draws once.
            if (Information.UBound(aText, 1) == 1)
            {
                // Label and shortcut share one rectangle; Far pushes the shortcut against the
                // right end in left-to-right, and Near to the left in right-to-left.
                stringFormat.Alignment = SD.StringAlignment.Far;
                if (m_RTLMenu)
                    stringFormat.Alignment = SD.StringAlignment.Near;

                e.Graphics.DrawString(aText[1], F, textBrush, rF, stringFormat);
            }

            textBrush.Dispose();
            stringFormat.Dispose();
            F.Dispose();
        }

        private void DrawSideBar(DrawItemEventArgs e)
        {
            SD::Brush Brush = new SD::SolidBrush(m_Sidebar);

            SD::Rectangle sBarRec;
            // The sidebar is 24 px wide at the left edge, or moved by Width - 24 to the right edge
            // in right-to-left.
            sBarRec = new SD::Rectangle(e.Bounds.Left, e.Bounds.Y, 24, e.Bounds.Height);

            if (m_RTLMenu)
                sBarRec.Offset(e.Bounds.Width - 24, 0);

            e.Graphics.FillRectangle(Brush, sBarRec);

            Brush.Dispose();
        }

        /// <summary>
        /// Check and radio marks take precedence over the Icon property because both use the same
        /// 16 px square in the sidebar.
        /// </summary>
        private void DrawItemIcon(MenuItem item, DrawItemEventArgs e)
        {
            //check for first, icon & checkmark shares the same space
            if (item.Checked | item.RadioCheck)
            {
                DrawCheckMark(item, e);
                return;
            }

            // For a 22 px high item the icon sits at X + 4, Y + 3; in right-to-left it moves by
            // Width - 24, into the right-hand sidebar.
            var iRec = new SD::Rectangle(e.Bounds.X + 4, e.Bounds.Y + (e.Bounds.Height / 2) - 8, 16, 16);
            if (m_RTLMenu)
                iRec.Offset(e.Bounds.Width - 24, 0);

            // An item with no Icon entry or a null one draws nothing here.
            if ((Props[item] != null))
            {
                // The image is scaled into a new 16 x 16 bitmap, which is the one made transparent
                // and disposed, so the stored image is not changed.
                var iconBitmap = new SD::Bitmap((SD::Image)Props[item], 16, 16);
                // The bottom-left pixel is taken as the background colour and keyed out unless its
                // ARGB value is 0.
                var transcolor = iconBitmap.GetPixel(0, 15);

                if ((transcolor.ToArgb() != 0))
                {
                    iconBitmap.MakeTransparent(transcolor);
                }

                // Disabled items get the framework's grey rendering; other unselected items draw
                // the icon as is.
                if ((e.State & DrawItemState.Disabled) != 0)
                {
                    ControlPaint.DrawImageDisabled(e.Graphics, iconBitmap, iRec.X, iRec.Y, SD::SystemColors.GrayText);
                }
                else if ((e.State & DrawItemState.Selected) != 0)
                {
                    if (m_HiliteStyle == HilightStyle.Shadow)
                    {
                        SD::Bitmap shadowBitmap=new SD::Bitmap(iconBitmap);
                        // Every pixel with alpha above 32 is painted in ControlDarkDark, turning
                        // the icon into a solid silhouette.
                        for (int x = 0; x < 16; x++)
                        {
                            for (int y = 0; y < 16; y++)
                            {
                                var px = shadowBitmap.GetPixel(x, y);
                                if (px.A > 32)
                                {
                                    shadowBitmap.SetPixel(x, y, SD::SystemColors.ControlDarkDark);
                                }
                            }
                        }
                        // The shadow is drawn 1 px down and right, and the icon 1 px up and left,
                        // so the icon appears raised 2 px above its shadow.
                        if ((e.State & DrawItemState.Checked) == 0)
                        {
                            var iRec2 = iRec;
                            iRec2.Offset(1, 1);
                            e.Graphics.DrawImage(shadowBitmap, iRec2, 0, 0, 16, 16, SD.GraphicsUnit.Pixel);
                            iRec.Offset(-1, -1);
                        }
                        e.Graphics.DrawImage(iconBitmap, iRec, 0, 0, 16, 16, SD.GraphicsUnit.Pixel);

                        shadowBitmap.Dispose();
                    }
                    else
                    {
                        // Growing by 3 px on each side gives a 22 px frame around the 16 px icon.
                        var iRec2 = iRec;
                        iRec2.Inflate(3, 3);
                        ControlPaint.DrawBorder3D(e.Graphics, iRec2, Border3DStyle.RaisedInner);
                        e.Graphics.DrawImage(iconBitmap, iRec, 0, 0, 16, 16, SD.GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    e.Graphics.DrawImage(iconBitmap, iRec, 0, 0, 16, 16, SD.GraphicsUnit.Pixel);

                }
                iconBitmap.Dispose();
            }
        }

        private void DrawCheckMark(MenuItem item, DrawItemEventArgs e)
        {

            // Uses the same 16 px square as DrawItemIcon, so a check mark replaces the icon rather
            // than sitting beside it.
            var iRec = new SD::Rectangle(e.Bounds.X + 4, e.Bounds.Y + (e.Bounds.Height / 2) - 8, 16, 16);
            if (m_RTLMenu)
                iRec.Offset(e.Bounds.Width - 24, 0);

            //Draw the Menu Icon / Checkmarks

            SD::Bitmap bFace;
            // A RadioCheck item shows the filled radio image when checked and the empty one
            // otherwise; other checked items show the check image.
            if (item.RadioCheck)
            {
                if (item.Checked)
                    bFace = new SD::Bitmap(typeof(MenuSkin), "RadioCheck.bmp");
                else
                    bFace = new SD::Bitmap(typeof(MenuSkin), "Radio.bmp");
            }
            else
                bFace = new SD::Bitmap(typeof(MenuSkin), "Check.bmp");

            // Mono's MakeTransparent keys out a colour only on a 32 bpp ARGB bitmap, so the loaded
            // bitmap is copied into one first.
            using (var bLoaded = bFace)
                bFace = new SD::Bitmap(bLoaded);
            // With no argument MakeTransparent keys out the colour of the bitmap's bottom-left
            // pixel.
            bFace.MakeTransparent();

            e.Graphics.DrawImage(bFace, iRec);

            bFace.Dispose();
        }
        private SD.Color TopLevelMenuColor()
        {
            // The system menu-bar colour is used only on Windows 5.1 or later with visual
            // styles active. Otherwise (also under Mono on Unix) the classic menu colour is used.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && (Environment.OSVersion.Version.Major > 5 | Environment.OSVersion.Version.Major == 5 & Environment.OSVersion.Version.Minor >= 1) && IsAppThemed())
            {
                // In the version test & binds tighter than |, so it reads Major > 5, or Major
                // equal to 5 with Minor of at least 1.
                var color = SD::Color.FromArgb(GetSysColor(MenuSkin.COLOR_MENUBAR));
                // GetSysColor returns red in the low byte and zero in the top byte, while FromArgb
                // reads the low byte as blue; swapping the channels and forcing alpha 255 turns a
                // COLORREF of 0x000000FF into opaque red.
                return SD::Color.FromArgb(255, color.B, color.G, color.R);
            }
            else
                return SD::SystemColors.Menu;
        }
        /// <summary>
        /// True only for items placed directly on a MainMenu bar; submenu items have a MenuItem
        /// parent and context-menu items a ContextMenu parent.
        /// </summary>
        private bool WindowMenu(MenuItem item)
        {
            return (item.Parent is MainMenu);
        }
        private string JoinItemText(MenuItem m)
        {
            string text = m.Text;
            // The shortcut is appended only when the item both has one and is set to show it.
            if ((m.ShowShortcut & (m.Shortcut != 0)))
            {
                Keys iShortCut = (Keys)m.Shortcut;
                // A Shortcut value is a Keys combination, so the Keys converter gives its display
                // text; for example "&Save" with Ctrl+S becomes "&Save", the code 2 character,
                // then "Ctrl+S".
                text += System.Convert.ToChar(2) + TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(iShortCut);
            }
            return text;
        }
    }

}
