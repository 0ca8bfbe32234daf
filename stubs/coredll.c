/* Stand-in for Windows CE's CoreDll.DLL (a device API): PlaySound only.
   It plays nothing; it says on stderr what it was given and returns success. */
#include <stdio.h>
#include <string.h>

#define SND_MEMORY 0x0004

int PlaySound(const char *sound, void *module, int flags)
{
	if (sound == NULL)
		return 0;
	if (flags & SND_MEMORY)
	{
		/* A RIFF (WAV) image: its length follows the "RIFF" tag */
		unsigned int size = 0;
		memcpy(&size, sound + 4, 4);
		fprintf(stderr, "PlaySound: played %u bytes\n", size + 8);
	}
	else
		fprintf(stderr, "PlaySound: played %s\n", sound);
	return 1;
}
