/*
 * Stand-in for the Windows DLLs user32, gdi32, opengl32 (wgl*), dwmapi and kernel32 on X11/GLX.
 * The program's App.config maps those DLL names to this library under Mono. Only the functions
 * the program declares are here. The gl* functions of opengl32.dll resolve from libGL, which this
 * library is linked with.
 *
 * A window handle (HWND) is an X11 window id: under Mono's X11 driver a Control's Handle is one.
 * A device context (HDC) is the id of its window. The library talks to the X server through its
 * own connection; window ids are the same on every connection.
 *
 * GL draws into a child window that SetPixelFormat puts into the DC's window. Mono paints a
 * control's background through its own connection, so that paint may reach the server after a
 * swap and cover the frame; X keeps a parent's drawing off its children. The child is as large as
 * the screen, and the window clips it. Its south-west gravity keeps its lower left corner, GL's
 * origin, at the window's lower left corner when the window is resized. Mono raises a control's
 * Paint event on the Expose events of its window, but X sends those for the covered area to the
 * child, so a thread hands them on to the window.
 */
#include <X11/Xlibint.h>
#include <X11/extensions/XResproto.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <GL/glx.h>
#include <dirent.h>
#include <pthread.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* Windows' BOOL; Xmd.h takes the name BOOL for a byte. */
typedef int WINBOOL;
typedef void *HANDLE;

typedef struct {
	int left, top, right, bottom;
} RECT;

typedef struct {
	int x, y;
} POINT;

typedef WINBOOL (*WNDENUMPROC)(HANDLE hwnd, intptr_t lParam);

#define WM_COMMAND 0x0111
#define IDNO 7
#define DWM_E_COMPOSITIONDISABLED ((int) 0x80263001)
#define BITSPIXEL 12
#define LB_GETITEMRECT 0x0198
#define LB_ERR (-1)
/* The width of the border that Mono draws round a combo box's drop-down list. */
#define ListBorder 1

static Display *display;

static Display *GetDisplay(void)
{
	if (!display)
		display = XOpenDisplay(NULL);
	return display;
}

static Window ToWindow(HANDLE hwnd)
{
	return (Window) (uintptr_t) hwnd;
}

/* ---- user32 ---- */

WINBOOL SetProcessDPIAware(void)
{
	return 1;
}

/* A device context: its window, the child window GL draws into, and the selected font. */
typedef struct {
	Window window, child;
	Colormap colormap;
	XFontStruct *font;
} DeviceContext;

static DeviceContext contexts[8];

/* FindDc(NULL) finds a free entry. */
static DeviceContext *FindDc(HANDLE hdc)
{
	int i;
	for (i = 0; i < 8; i++)
		if (contexts[i].window == ToWindow(hdc))
			return &contexts[i];
	return NULL;
}

HANDLE GetDC(HANDLE hwnd)
{
	DeviceContext *dc;
	if (!hwnd || !GetDisplay() || (!(dc = FindDc(hwnd)) && !(dc = FindDc(NULL))))
		return NULL;
	dc->window = ToWindow(hwnd);
	return hwnd;
}

int ReleaseDC(HANDLE hwnd, HANDLE hdc)
{
	DeviceContext *dc = FindDc(hdc);
	if (!dc)
		return 0;
	if (dc->child) {
		XDestroyWindow(display, dc->child);
		XFreeColormap(display, dc->colormap);
		XFlush(display);
	}
	memset(dc, 0, sizeof *dc);
	return 1;
}

/* The window's outer rectangle in root (screen) coordinates. */
WINBOOL GetWindowRect(HANDLE hwnd, RECT *rect)
{
	XWindowAttributes attributes;
	Window child;
	Display *dpy = GetDisplay();
	if (!dpy || !XGetWindowAttributes(dpy, ToWindow(hwnd), &attributes)
		|| !XTranslateCoordinates(dpy, ToWindow(hwnd), attributes.root, 0, 0, &rect->left, &rect->top, &child))
		return 0;
	rect->right = rect->left + attributes.width;
	rect->bottom = rect->top + attributes.height;
	return 1;
}

WINBOOL ClientToScreen(HANDLE hwnd, POINT *point)
{
	Window child;
	Display *dpy = GetDisplay();
	return dpy && XTranslateCoordinates(dpy, ToWindow(hwnd), DefaultRootWindow(dpy),
		point->x, point->y, &point->x, &point->y, &child);
}

/* Top-level windows are the children of the root window; there is no window manager. */
WINBOOL EnumWindows(WNDENUMPROC callback, intptr_t lParam)
{
	Window root, parent, *children;
	unsigned int count, i;
	Display *dpy = GetDisplay();
	if (!dpy || !XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &count))
		return 0;
	for (i = 0; i < count && callback((HANDLE) (uintptr_t) children[i], lParam); i++)
		;
	if (children)
		XFree(children);
	return 1;
}

/* The process id of the X client that made the window, from the server's X-Resource extension
   (QueryClientIds, version 1.2; Mono sets no _NET_WM_PID). The process id is also returned as
   the thread id. Both are 0 when the server does not know it. */
unsigned int GetWindowThreadProcessId(HANDLE hwnd, unsigned int *processId)
{
	int opcode, firstEvent, firstError;
	xXResQueryClientIdsReq *request;
	xXResQueryClientIdsReply reply;
	xXResClientIdSpec spec;
	CARD32 value[4];
	unsigned int pid = 0;
	Display *dpy = GetDisplay();
	if (dpy && XQueryExtension(dpy, XRES_NAME, &opcode, &firstEvent, &firstError)) {
		LockDisplay(dpy);
		GetReq(XResQueryClientIds, request);
		request->reqType = opcode;
		request->XResReqType = X_XResQueryClientIds;
		request->length += sz_xXResClientIdSpec >> 2;
		request->numSpecs = 1;
		spec.client = ToWindow(hwnd);
		spec.mask = X_XResLocalClientPIDMask;
		Data(dpy, (char *) &spec, sz_xXResClientIdSpec);
		if (_XReply(dpy, (xReply *) &reply, 0, xFalse)) {
			/* A known pid comes as one value: the spec, the value's length in bytes, the pid. */
			if (reply.numIds == 1 && reply.length == 4) {
				_XRead(dpy, (char *) value, sizeof value);
				if (value[2] == 4)
					pid = value[3];
			}
			else {
				_XEatDataWords(dpy, reply.length);
			}
		}
		UnlockDisplay(dpy);
		SyncHandle();
	}
	if (processId)
		*processId = pid;
	return pid;
}

WINBOOL IsWindowVisible(HANDLE hwnd)
{
	XWindowAttributes attributes;
	Display *dpy = GetDisplay();
	return dpy && XGetWindowAttributes(dpy, ToWindow(hwnd), &attributes) && attributes.map_state == IsViewable;
}

/* Finds a top-level window by its title (WM_NAME). The class name is ignored: X has no
   "#32770" dialog class. */
HANDLE FindWindowW(const uint16_t *className, const uint16_t *title)
{
	Window root, parent, *children, found = 0;
	unsigned int count, i;
	char wanted[1024], *name;
	size_t length = 0;
	Display *dpy = GetDisplay();
	if (!dpy || !title)
		return NULL;
	/* UTF-16 to UTF-8, as far as the Basic Multilingual Plane goes. */
	for (; *title && length + 3 < sizeof wanted; title++) {
		if (*title < 0x80) {
			wanted[length++] = (char) *title;
		}
		else if (*title < 0x800) {
			wanted[length++] = (char) (0xC0 | *title >> 6);
			wanted[length++] = (char) (0x80 | (*title & 0x3F));
		}
		else {
			wanted[length++] = (char) (0xE0 | *title >> 12);
			wanted[length++] = (char) (0x80 | (*title >> 6 & 0x3F));
			wanted[length++] = (char) (0x80 | (*title & 0x3F));
		}
	}
	wanted[length] = 0;
	if (!XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &count))
		return NULL;
	for (i = 0; i < count && !found; i++) {
		if (XFetchName(dpy, children[i], &name)) {
			if (strcmp(name, wanted) == 0)
				found = children[i];
			XFree(name);
		}
	}
	if (children)
		XFree(children);
	return (HANDLE) (uintptr_t) found;
}

/* Only WM_COMMAND with IDNO is answered: it becomes the key N, which Mono's message box takes
   as its No button. Everything else fails. */
WINBOOL PostMessageA(HANDLE hwnd, unsigned int msg, uintptr_t wParam, intptr_t lParam)
{
	XKeyEvent event;
	Display *dpy = GetDisplay();
	if (!dpy || msg != WM_COMMAND || wParam != IDNO)
		return 0;
	memset(&event, 0, sizeof event);
	event.display = dpy;
	event.window = ToWindow(hwnd);
	event.root = DefaultRootWindow(dpy);
	event.time = CurrentTime;
	event.same_screen = True;
	event.keycode = XKeysymToKeycode(dpy, XK_n);
	event.type = KeyPress;
	XSendEvent(dpy, event.window, True, KeyPressMask, (XEvent *) &event);
	event.type = KeyRelease;
	XSendEvent(dpy, event.window, True, KeyReleaseMask, (XEvent *) &event);
	XFlush(dpy);
	return 1;
}

/* The drop-down list that GetComboBoxInfo found last. */
static Window dropDownList;

/* Whether the first colour is lighter than the second. */
static int IsLighter(Colormap colormap, unsigned long first, unsigned long second)
{
	XColor colors[2];
	colors[0].pixel = first;
	colors[1].pixel = second;
	XQueryColors(display, colormap, colors, 2);
	return colors[0].red + colors[0].green + colors[0].blue > colors[1].red + colors[1].green + colors[1].blue;
}

/* LB_GETITEMRECT on the drop-down list of a combo box: item index's rectangle in the list's client coordinates, read
   from the list's pixels. Mono draws the list with a 1 px border, items of equal height, and the selected item as a
   band of the selection colour across the list (in a drop-down list style with a focus rectangle round it). The band
   is found in a column just inside the left border, left of the item text, as the rows whose colour differs from the
   list's background. Of the colours at the column's ends, the background is the one that fills more rows, and of two
   equal ones (two items) the lighter one. The band's height is the item height. The result is LB_ERR without a band
   or outside the list. */
static intptr_t GetListItemRect(Window list, intptr_t index, RECT *rect)
{
	XWindowAttributes attributes;
	XImage *column;
	Window child;
	unsigned long background, other, pixel;
	int left, top, first = ListBorder, last, y, balance = 0, bandTop, bandBottom, height;
	Display *dpy = GetDisplay();
	/* X reads only the pixels of a viewable window that lie on the screen. */
	if (!dpy || !XGetWindowAttributes(dpy, list, &attributes) || attributes.map_state != IsViewable
		|| attributes.width <= 2 * ListBorder + 1 || attributes.height <= 2 * ListBorder
		|| !XTranslateCoordinates(dpy, list, attributes.root, 0, 0, &left, &top, &child)
		|| left < 0 || top < 0 || left + attributes.width > WidthOfScreen(attributes.screen)
		|| top + attributes.height > HeightOfScreen(attributes.screen)
		|| !(column = XGetImage(dpy, list, ListBorder + 1, 0, 1, attributes.height, AllPlanes, ZPixmap)))
		return LB_ERR;
	last = attributes.height - ListBorder - 1;
	background = XGetPixel(column, 0, first);
	other = XGetPixel(column, 0, last);
	for (y = first; y <= last; y++) {
		pixel = XGetPixel(column, 0, y);
		balance += (pixel == background) - (pixel == other);
	}
	if (balance < 0 || (balance == 0 && background != other && IsLighter(attributes.colormap, other, background)))
		background = other;
	for (bandTop = first; bandTop <= last && XGetPixel(column, 0, bandTop) == background; bandTop++)
		;
	for (bandBottom = bandTop; bandBottom <= last && XGetPixel(column, 0, bandBottom) != background; bandBottom++)
		;
	XDestroyImage(column);
	height = bandBottom - bandTop;
	if (!height || index < 0 || index >= (last + 1 - first) / height)
		return LB_ERR;
	rect->left = ListBorder;
	rect->top = ListBorder + (int) index * height;
	rect->right = attributes.width - ListBorder;
	rect->bottom = rect->top + height;
	return 0;
}

/* X windows take no Windows messages; the result is 0. LB_GETITEMRECT on a combo box's drop-down list is answered
   from its pixels. */
intptr_t SendMessageA(HANDLE hwnd, unsigned int msg, uintptr_t wParam, intptr_t lParam)
{
	if (msg == LB_GETITEMRECT && dropDownList && ToWindow(hwnd) == dropDownList)
		return GetListItemRect(dropDownList, (intptr_t) wParam, (RECT *) lParam);
	return 0;
}

WINBOOL RedrawWindow(HANDLE hwnd, const RECT *updateRect, HANDLE updateRegion, unsigned int flags)
{
	return 0;
}

typedef struct {
	unsigned int cbSize;
	RECT rcItem, rcButton;
	unsigned int stateButton;
	HANDLE hwndCombo, hwndItem, hwndList;
} COMBOBOXINFO;

/* Mono shows a dropped-down combo box's list in a top-level override-redirect window of its own, just below or above
   the combo box; it is found among this process's such windows. hwndList is the topmost one, and the call fails while
   the list is closed. Nothing reads the other fields, which stay zero. */
WINBOOL GetComboBoxInfo(HANDLE hwndCombo, COMBOBOXINFO *info)
{
	RECT combo;
	XWindowAttributes attributes;
	Window root, parent, *children;
	unsigned int count, i;
	Display *dpy = GetDisplay();
	if (!info || info->cbSize != sizeof *info || !GetWindowRect(hwndCombo, &combo)
		|| !XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &count))
		return 0;
	memset(info, 0, sizeof *info);
	info->cbSize = sizeof *info;
	info->hwndCombo = hwndCombo;
	/* The children of the root window come bottom to top. */
	for (i = count; i-- > 0 && !info->hwndList;) {
		if (XGetWindowAttributes(dpy, children[i], &attributes) && attributes.map_state == IsViewable
			&& attributes.override_redirect && attributes.x < combo.right && attributes.x + attributes.width > combo.left
			&& (attributes.y == combo.bottom || attributes.y + attributes.height == combo.top)
			&& GetWindowThreadProcessId((HANDLE) (uintptr_t) children[i], NULL) == (unsigned int) getpid())
			info->hwndList = (HANDLE) (uintptr_t) children[i];
	}
	if (children)
		XFree(children);
	dropDownList = ToWindow(info->hwndList);
	return info->hwndList != NULL;
}

/* ---- dwmapi: answers as a system without desktop composition ---- */

int DwmGetWindowAttribute(HANDLE hwnd, unsigned int attribute, void *value, unsigned int size)
{
	return DWM_E_COMPOSITIONDISABLED;
}

int DwmSetWindowAttribute(HANDLE hwnd, unsigned int attribute, const void *value, unsigned int size)
{
	return DWM_E_COMPOSITIONDISABLED;
}

int DwmFlush(void)
{
	return 0;
}

/* ---- gdi32 and wgl: a pixel format is an X visual id ---- */

/* The fields up to cDepthBits. */
typedef struct {
	uint16_t nSize, nVersion;
	uint32_t dwFlags;
	uint8_t iPixelType, cColorBits, colorAndAccumBits[13], cDepthBits;
} PIXELFORMATDESCRIPTOR;

#define PFD_DOUBLEBUFFER 0x1

static XVisualInfo *GetWindowVisual(Window window)
{
	XWindowAttributes attributes;
	XVisualInfo pattern;
	int count;
	if (!XGetWindowAttributes(display, window, &attributes))
		return NULL;
	pattern.visualid = XVisualIDFromVisual(attributes.visual);
	return XGetVisualInfo(display, VisualIDMask, &pattern, &count);
}

int GetDeviceCaps(HANDLE hdc, int index)
{
	XWindowAttributes attributes;
	if (index != BITSPIXEL || !FindDc(hdc) || !XGetWindowAttributes(display, ToWindow(hdc), &attributes))
		return 0;
	return attributes.depth;
}

/* An RGBA visual, double-buffered if asked, with the deepest depth buffer if one is asked. */
int ChoosePixelFormat(HANDLE hdc, const PIXELFORMATDESCRIPTOR *pfd)
{
	int attributes[6], count = 0, format = 0;
	XVisualInfo *visual;
	if (!FindDc(hdc))
		return 0;
	attributes[count++] = GLX_RGBA;
	if (pfd->dwFlags & PFD_DOUBLEBUFFER)
		attributes[count++] = GLX_DOUBLEBUFFER;
	if (pfd->cDepthBits) {
		attributes[count++] = GLX_DEPTH_SIZE;
		attributes[count++] = 1;
	}
	attributes[count] = None;
	if ((visual = glXChooseVisual(display, DefaultScreen(display), attributes))) {
		format = (int) visual->visualid;
		XFree(visual);
	}
	return format;
}

/* Hands the Expose events of a child window on to its parent, on a connection of its own, until
   the child is destroyed. */
static void *ForwardExposures(void *connection)
{
	Display *dpy = connection;
	XEvent event;
	Window root, parent, *children;
	unsigned int count, width, height, border, depth;
	int x, y;
	do {
		XNextEvent(dpy, &event);
		children = NULL;
		if (event.type == Expose && XQueryTree(dpy, event.xexpose.window, &root, &parent, &children, &count)
			&& XGetGeometry(dpy, event.xexpose.window, &root, &x, &y, &width, &height, &border, &depth)) {
			event.xexpose.window = parent;
			event.xexpose.x += x;
			event.xexpose.y += y;
			XSendEvent(dpy, parent, False, ExposureMask, &event);
			XFlush(dpy);
		}
		if (children)
			XFree(children);
	} while (event.type != DestroyNotify);
	XCloseDisplay(dpy);
	return NULL;
}

/* Makes the child window, with the visual whose id is format. */
int SetPixelFormat(HANDLE hdc, int format, const PIXELFORMATDESCRIPTOR *pfd)
{
	XWindowAttributes parent;
	XSetWindowAttributes attributes;
	XVisualInfo pattern, *visual;
	Display *events;
	pthread_t thread;
	int count, width, height;
	DeviceContext *dc = FindDc(hdc);
	if (!dc || dc->child || !XGetWindowAttributes(display, dc->window, &parent))
		return 0;
	pattern.visualid = (VisualID) format;
	if (!(visual = XGetVisualInfo(display, VisualIDMask, &pattern, &count)))
		return 0;
	width = DisplayWidth(display, visual->screen);
	height = DisplayHeight(display, visual->screen);
	dc->colormap = XCreateColormap(display, dc->window, visual->visual, AllocNone);
	attributes.colormap = dc->colormap;
	attributes.border_pixel = 0;
	attributes.win_gravity = SouthWestGravity;
	dc->child = XCreateWindow(display, dc->window, 0, parent.height - height, width, height, 0, visual->depth,
		InputOutput, visual->visual, CWColormap | CWBorderPixel | CWWinGravity, &attributes);
	XFree(visual);
	XSync(display, False);
	/* The thread must listen before the child is mapped, to get its first exposure. */
	if ((events = XOpenDisplay(NULL))) {
		XSelectInput(events, dc->child, ExposureMask | StructureNotifyMask);
		XSync(events, False);
		pthread_create(&thread, NULL, ForwardExposures, events);
		pthread_detach(thread);
	}
	XMapWindow(display, dc->child);
	XFlush(display);
	return 1;
}

WINBOOL SwapBuffers(HANDLE hdc)
{
	DeviceContext *dc = FindDc(hdc);
	if (!dc || !dc->child)
		return 0;
	glXSwapBuffers(display, dc->child);
	return 1;
}

HANDLE wglCreateContext(HANDLE hdc)
{
	GLXContext context;
	XVisualInfo *visual;
	DeviceContext *dc = FindDc(hdc);
	if (!dc || !dc->child || !(visual = GetWindowVisual(dc->child)))
		return NULL;
	context = glXCreateContext(display, visual, NULL, True);
	XFree(visual);
	return context;
}

WINBOOL wglMakeCurrent(HANDLE hdc, HANDLE hglrc)
{
	DeviceContext *dc = FindDc(hdc);
	if (!hglrc)
		return display && glXMakeCurrent(display, None, NULL);
	return dc && dc->child && glXMakeCurrent(display, dc->child, (GLXContext) hglrc);
}

WINBOOL wglDeleteContext(HANDLE hglrc)
{
	glXDestroyContext(display, (GLXContext) hglrc);
	return 1;
}

/* A font (HFONT) is an XFontStruct. The face name is not looked up: every font is Helvetica in
   the asked pixel height and weight, or "fixed" where that is missing. */
HANDLE CreateFontW(int height, int width, int escapement, int orientation, int weight, unsigned int italic,
	unsigned int underline, unsigned int strikeOut, unsigned int charSet, unsigned int outPrecision,
	unsigned int clipPrecision, unsigned int quality, unsigned int pitchAndFamily, const uint16_t *faceName)
{
	char name[128];
	XFontStruct *font;
	Display *dpy = GetDisplay();
	if (!dpy)
		return NULL;
	snprintf(name, sizeof name, "-*-helvetica-%s-%c-normal--%d-*-*-*-*-*-iso8859-1",
		weight >= 600 ? "bold" : "medium", italic ? 'o' : 'r', abs(height));
	font = XLoadQueryFont(dpy, name);
	return font ? font : XLoadQueryFont(dpy, "fixed");
}

/* Only fonts are selected. */
HANDLE SelectObject(HANDLE hdc, HANDLE object)
{
	HANDLE previous;
	DeviceContext *dc = FindDc(hdc);
	if (!dc)
		return NULL;
	previous = dc->font;
	dc->font = object;
	return previous;
}

WINBOOL DeleteObject(HANDLE object)
{
	if (!display || !object)
		return 0;
	XFreeFont(display, (XFontStruct *) object);
	return 1;
}

/* The glyph of character c, or NULL when the font lacks it. */
static XCharStruct *GetGlyph(XFontStruct *font, unsigned int c)
{
	if (c < font->min_char_or_byte2 || c > font->max_char_or_byte2)
		return NULL;
	return font->per_char ? &font->per_char[c - font->min_char_or_byte2] : &font->max_bounds;
}

static int IsEmptyGlyph(XFontStruct *font, unsigned int c)
{
	XCharStruct *glyph = GetGlyph(font, c);
	return !glyph || glyph->rbearing <= glyph->lbearing || glyph->ascent + glyph->descent <= 0;
}

/* Mesa's glXUseXFont compiles a glyph with an empty bitmap, such as the space, into a list that
   raises GL_OUT_OF_MEMORY and does not advance the raster position. Such glyphs get a list of
   their own here, and glXUseXFont makes the others, run by run. */
WINBOOL wglUseFontBitmapsW(HANDLE hdc, unsigned int first, unsigned int count, unsigned int listBase)
{
	static const GLubyte noPixels = 0;
	DeviceContext *dc = FindDc(hdc);
	XFontStruct *font = dc ? dc->font : NULL;
	XCharStruct *glyph;
	unsigned int c, next;
	if (!font)
		return 0;
	for (c = first; c < first + count; c = next) {
		if (IsEmptyGlyph(font, c)) {
			glyph = GetGlyph(font, c);
			glNewList(listBase + c - first, GL_COMPILE);
			glBitmap(0, 0, 0, 0, glyph ? glyph->width : 0, 0, &noPixels);
			glEndList();
			next = c + 1;
		}
		else {
			for (next = c + 1; next < first + count && !IsEmptyGlyph(font, next); next++)
				;
			glXUseXFont(font->fid, (int) c, (int) (next - c), (int) (listBase + c - first));
		}
	}
	return 1;
}

/* ---- kernel32: a job object remembers one process and ends it with its descendants ---- */

/* The process and its start time, which tells it from a later process with the same pid. */
typedef struct {
	pid_t pid;
	unsigned long long startTime;
} Job;

#define MaxJobProcesses 4096

/* Reads the parent and the start time (in clock ticks after boot) from /proc/<pid>/stat. */
static int ReadProcessStat(pid_t pid, pid_t *parent, unsigned long long *startTime)
{
	char path[64], text[1024], *end;
	size_t length;
	FILE *file;
	snprintf(path, sizeof path, "/proc/%d/stat", (int) pid);
	if (!(file = fopen(path, "r")))
		return 0;
	length = fread(text, 1, sizeof text - 1, file);
	fclose(file);
	text[length] = 0;
	/* The command name in parentheses may itself hold spaces and parentheses. */
	if (!(end = strrchr(text, ')')))
		return 0;
	return sscanf(end + 1, " %*c %d %*d %*d %*d %*d %*u %*u %*u %*u %*u %*u %*u %*d %*d %*d %*d %*d %*d %llu",
		parent, startTime) == 2;
}

static int Contains(const pid_t *pids, int count, pid_t pid)
{
	int i;
	for (i = 0; i < count; i++)
		if (pids[i] == pid)
			return 1;
	return 0;
}

HANDLE CreateJobObjectW(const void *attributes, const uint16_t *name)
{
	return calloc(1, sizeof(Job));
}

/* hProcess is Mono's own process handle, which is no pid. The caller assigns the process
   right after starting it, so the job takes this process's child that started last. */
WINBOOL AssignProcessToJobObject(HANDLE hJob, HANDLE hProcess)
{
	Job *job = hJob;
	pid_t self = getpid(), pid, parent, newest = 0;
	unsigned long long startTime, newestStartTime = 0;
	struct dirent *entry;
	DIR *directory = opendir("/proc");
	if (!directory)
		return 0;
	while ((entry = readdir(directory))) {
		pid = (pid_t) atoi(entry->d_name);
		if (pid > 0 && ReadProcessStat(pid, &parent, &startTime) && parent == self
			&& (startTime > newestStartTime || (startTime == newestStartTime && pid > newest))) {
			newest = pid;
			newestStartTime = startTime;
		}
	}
	closedir(directory);
	job->pid = newest;
	job->startTime = newestStartTime;
	return newest > 0;
}

/* Stops the process and, repeatedly, every process whose parent is already stopped, until no
   new one turns up; then kills them all. Stopped processes cannot start more, and none is
   orphaned (re-parented away) before it is found. The exit code is not used: SIGKILL ends them.
   Nothing is left to end once the process has exited. */
WINBOOL TerminateJobObject(HANDLE hJob, unsigned int exitCode)
{
	Job *job = hJob;
	pid_t tree[MaxJobProcesses], pid, parent;
	unsigned long long startTime;
	int count = 0, found, i;
	struct dirent *entry;
	DIR *directory;
	if (job->pid <= 0)
		return 0;
	if (!ReadProcessStat(job->pid, &parent, &startTime) || startTime != job->startTime)
		return 1;
	tree[count++] = job->pid;
	kill(job->pid, SIGSTOP);
	do {
		found = 0;
		if (!(directory = opendir("/proc")))
			break;
		while ((entry = readdir(directory)) && count < MaxJobProcesses) {
			pid = (pid_t) atoi(entry->d_name);
			if (pid > 0 && !Contains(tree, count, pid) && ReadProcessStat(pid, &parent, &startTime)
				&& Contains(tree, count, parent)) {
				kill(pid, SIGSTOP);
				tree[count++] = pid;
				found = 1;
			}
		}
		closedir(directory);
	} while (found);
	for (i = 0; i < count; i++)
		kill(tree[i], SIGKILL);
	return 1;
}

WINBOOL CloseHandle(HANDLE hObject)
{
	free(hObject);
	return 1;
}
