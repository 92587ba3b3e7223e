/*
 * Stand-in for the Android SDK helper gangaOnlineUnityHelper (not the SDK's code): the entry points
 * that SDKManager imports. The context is the player's currentActivity; its one field is the
 * player's UnitySendMessage(gameObject, method, message), through which the answers go back:
 * sign-in answers "not signed in", payment answers unpaid (only a test's own call to
 * ganga_test_set_paid makes it answer paid), exit answers its listener. Every call prints what it
 * takes; ganga_test_last gives the last such line to a test.
 */
#include <stdio.h>
#include <string.h>

typedef void (*send_message_fn)(const char *gameObject, const char *method, const char *message);
typedef struct { send_message_fn UnitySendMessage; } activity;

static char login_object[256];
static char login_listener[256];
static int test_paid = 0;
static char last[512];

static void answer(void *context, const char *gameObject, const char *method, const char *message)
{
    ((activity *)context)->UnitySendMessage(gameObject, method, message);
}

static void say(const char *what, const char *value)
{
    snprintf(last, sizeof last, "%s %s", what, value);
    printf("[GangaSdk] %s\n", last);
    fflush(stdout);
}

void setLoginListener(void *context, const char *gameObject, const char *listener)
{
    snprintf(login_object, sizeof login_object, "%s", gameObject);
    snprintf(login_listener, sizeof login_listener, "%s", listener);
    say("login listener", listener);
}

void login(void *context, const char *customParams)
{
    say("login", customParams);
    if (login_object[0])
        answer(context, login_object, login_listener, "not signed in");
}

void logout(void *context, const char *customParams)
{
    say("logout", customParams);
}

void exit(void *context, const char *gameObject, const char *listener)
{
    say("exit", listener);
    answer(context, gameObject, listener, "exit");
}

void pay(void *context, const char *gameObject, int unitPrice, const char *unitName, int count,
         const char *callBackInfo, const char *callBackUrl, const char *payResultListener)
{
    char line[512];
    snprintf(line, sizeof line, "%d x %s at %d, %s", count, unitName, unitPrice, callBackInfo);
    say("pay", line);
    snprintf(line, sizeof line, "%s|%s", test_paid ? "paid" : "unpaid", callBackInfo);
    answer(context, gameObject, payResultListener, line);
}

void setRoleData(void *context, const char *roleId, const char *roleName, const char *roleLevel,
                 const char *zoneId, const char *zoneName)
{
    char line[512];
    snprintf(line, sizeof line, "%s,%s,%s,%s,%s", roleId, roleName, roleLevel, zoneId, zoneName);
    say("role data", line);
}

void setData(void *context, const char *key, const char *value)
{
    char line[512];
    snprintf(line, sizeof line, "%s=%s", key, value);
    say("data", line);
}

void ganga_test_set_paid(int paid)
{
    test_paid = paid;
}

const char *ganga_test_last(void)
{
    return last;
}
