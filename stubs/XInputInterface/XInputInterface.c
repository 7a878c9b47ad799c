/* Stand-in for XInput's native library XInputInterface, which exists on Windows only (a pad and its
   driver are not rebuilt): four slots, none plugged in at first. XInputInterfaceSetPad plugs a slot
   in or out and sets its buttons and left stick, as the person holding the pad would. */
#include <stdint.h>
#include <string.h>

typedef struct
{
    uint32_t packetNumber;
    uint16_t buttons;
    uint8_t leftTrigger;
    uint8_t rightTrigger;
    int16_t thumbLX;
    int16_t thumbLY;
    int16_t thumbRX;
    int16_t thumbRY;
} XInputState;

#define SLOTS 4
#define ERROR_DEVICE_NOT_CONNECTED 1167

static XInputState states[SLOTS];
static int pluggedIn[SLOTS];

uint32_t XInputGamePadGetState(uint32_t playerIndex, XInputState *state)
{
    if (playerIndex >= SLOTS || !pluggedIn[playerIndex])
    {
        memset(state, 0, sizeof *state);
        return ERROR_DEVICE_NOT_CONNECTED;
    }
    *state = states[playerIndex];
    return 0;
}

/* There are no motors here. */
void XInputGamePadSetState(uint32_t playerIndex, float leftMotor, float rightMotor)
{
}

void XInputInterfaceSetPad(uint32_t playerIndex, int plugged, uint16_t buttons, int16_t thumbLX, int16_t thumbLY)
{
    if (playerIndex >= SLOTS)
    {
        return;
    }
    pluggedIn[playerIndex] = plugged;
    states[playerIndex].packetNumber++;
    states[playerIndex].buttons = buttons;
    states[playerIndex].thumbLX = thumbLX;
    states[playerIndex].thumbLY = thumbLY;
}
