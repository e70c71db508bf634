/*
 * Stand-in for the Windows shell library (shell32.dll), which Linux lacks: SHChangeNotify, which
 * tells the Windows desktop to redraw, does nothing, as there is no such desktop here.
 */
void SHChangeNotify(int eventId, unsigned int flags, const void *item1, const void *item2)
{
}
