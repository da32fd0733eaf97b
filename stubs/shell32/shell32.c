/* Stand-in for shell32.dll's SHGetSpecialFolderPathW under Mono (Tools/NativeMethods): answers
   with a real folder of this machine for the folder asked, as UTF-16 into the caller's
   260-character buffer. */
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>

int SHGetSpecialFolderPathW(void *owner, unsigned short *path, int folder, int create)
{
	const char *home = getenv("HOME");
	const char *sub;
	char buf[260];
	int i;

	(void) owner;
	switch (folder)
	{
	case 0x0005: case 0x002e: sub = "/Documents"; break;          /* (common) documents */
	case 0x001a: case 0x001c: case 0x0023: sub = "/.local/share"; break; /* app data */
	case 0x0000: case 0x0010: sub = "/Desktop"; break;
	default: sub = ""; break;
	}
	snprintf(buf, sizeof buf, "%s%s", home ? home : "/tmp", sub);
	if (create)
		mkdir(buf, 0755);
	for (i = 0; buf[i]; i++)
		path[i] = (unsigned char) buf[i];
	path[i] = 0;
	return 1;
}
