/* Stands in for the native sdlib_android sound library: a sound device that keeps banks and sounds in tables and plays no audio.
   A one-shot sound (its bank does not loop) ends once started: it holds its entry only until a new sound finds the table
   full, which then takes the entry of the one-shot started first, as a device frees a voice whose sound has ended. A
   looping sound keeps its entry until it is stopped. */
#include <string.h>

#define MAX_BANKS 64
#define MAX_SOUNDS 256

/* Entry 0 of each table is unused: ids start at 1, 0 means none. */
typedef struct { int used; int loop; } Bank;
/* playing: the order in which the sound was started, 0 before its start. */
typedef struct { int bank; int playing; int paused; float volume; } Sound;

static Bank banks[MAX_BANKS + 1];
static Sound sounds[MAX_SOUNDS + 1];
static float master = 1.0f;
static int lastSound;
static int started;

static Sound *sound(int id)
{
	return id > 0 && id <= MAX_SOUNDS && sounds[id].bank ? &sounds[id] : 0;
}

int SdSoundSystem_Create(const char *config)
{
	memset(banks, 0, sizeof banks);
	memset(sounds, 0, sizeof sounds);
	master = 1.0f;
	lastSound = 0;
	started = 0;
	return 0;
}

void SdSoundSystem_Release(void)
{
	memset(banks, 0, sizeof banks);
	memset(sounds, 0, sizeof sounds);
}

/* The first byte of the bank data is its loop flag: 1 loops, 0 does not. */
int SdSoundSystem_AddData(const unsigned char *akb)
{
	int i;
	if (!akb)
		return 0;
	for (i = 1; i <= MAX_BANKS; i++)
		if (!banks[i].used)
		{
			banks[i].used = 1;
			banks[i].loop = akb[0] == 1;
			return i;
		}
	return 0;
}

int SdSoundSystem_RemoveData(int bank)
{
	int i;
	if (bank <= 0 || bank > MAX_BANKS || !banks[bank].used)
		return -1;
	banks[bank].used = 0;
	for (i = 1; i <= MAX_SOUNDS; i++)
		if (sounds[i].bank == bank)
			sounds[i].bank = 0;
	return 0;
}

/* Ids go round the table, so a stopped sound's id is not given again at once. A full table gives 0 when it holds no
   started one-shot. */
int SdSoundSystem_CreateSound(int bank, int index)
{
	int n, id, ended = 0;
	if (bank <= 0 || bank > MAX_BANKS || !banks[bank].used)
		return 0;
	for (n = 0; n < MAX_SOUNDS; n++)
	{
		id = (lastSound + n) % MAX_SOUNDS + 1;
		if (!sounds[id].bank)
			break;
		if (sounds[id].playing && !banks[sounds[id].bank].loop && (!ended || sounds[id].playing < sounds[ended].playing))
			ended = id;
	}
	if (n == MAX_SOUNDS)
		id = ended;
	if (!id)
		return 0;
	sounds[id].bank = bank;
	sounds[id].playing = 0;
	sounds[id].paused = 0;
	sounds[id].volume = 1.0f;
	lastSound = id;
	return id;
}

int SdSoundSystem_SoundCtrl_Start(int id, int transTimeMSec)
{
	Sound *s = sound(id);
	if (!s)
		return -1;
	s->playing = ++started;
	return 0;
}

void SdSoundSystem_SoundCtrl_Stop(int id, int transTimeMSec)
{
	Sound *s = sound(id);
	if (s)
		s->bank = 0;
}

int SdSoundSystem_SoundCtrl_IsExist(int id)
{
	return sound(id) != 0;
}

void SdSoundSystem_SoundCtrl_SetPause(int id, int pauseOn, int transTimeMSec)
{
	Sound *s = sound(id);
	if (s)
		s->paused = pauseOn != 0;
}

int SdSoundSystem_SoundCtrl_IsPaused(int id)
{
	Sound *s = sound(id);
	return s ? s->paused : 0;
}

void SdSoundSystem_SoundCtrl_SetVolume(int id, float volume, int transTimeMSec)
{
	Sound *s = sound(id);
	if (s)
		s->volume = volume;
}

float SdSoundSystem_SoundCtrl_GetVolume(int id)
{
	Sound *s = sound(id);
	return s ? s->volume : 0.0f;
}

int SdSoundSystem_BankCtrl_IsLoop(int bank, int index)
{
	return bank > 0 && bank <= MAX_BANKS && banks[bank].used ? banks[bank].loop : 0;
}

int SdSoundSystem_SetMasterVolume(float volume, int transTimeMSec)
{
	master = volume;
	return 0;
}

float SdSoundSystem_GetMasterVolume(void)
{
	return master;
}
