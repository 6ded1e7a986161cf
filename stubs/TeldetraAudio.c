/* Stand-in for TeldetraAudio.dll, the stack's audio agent (CA_* entry points). It keeps the
   registered UI event callbacks and answers each CA_OnUICommand by calling them with an event
   that carries the command: 4 bytes, the command's value. CA_StubDeregistrations, the stand-in's
   own, counts the CA_DeregisterUIEvtCallback calls. */
#include <stdint.h>
#include <string.h>

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef uint32_t (*UIEventProc)(void *data, uint32_t dataLen);

static struct { GUID id; UIEventProc proc; } callbacks[16];
static uint32_t registrations, deregistrations;

void CA_Initialize(void) {}

void CA_Unintialize(void) {}

GUID CA_RegisterUIEvtCallback(UIEventProc proc) {
  GUID id = { ++registrations, 0, 0, { 0 } };
  int i;
  for (i = 0; i < 16; i++) {
    if (!callbacks[i].proc) {
      callbacks[i].id = id;
      callbacks[i].proc = proc;
      break;
    }
  }
  return id;
}

void CA_DeregisterUIEvtCallback(GUID id) {
  int i;
  deregistrations++;
  for (i = 0; i < 16; i++) {
    if (callbacks[i].proc && !memcmp(&callbacks[i].id, &id, sizeof id)) callbacks[i].proc = NULL;
  }
}

void CA_OnUICommand(int32_t cmd) {
  int i;
  for (i = 0; i < 16; i++) {
    if (callbacks[i].proc) callbacks[i].proc(&cmd, sizeof cmd);
  }
}

uint32_t CA_StubDeregistrations(void) {
  return deregistrations;
}
