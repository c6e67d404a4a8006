// Stands in for the billing plug-in: it answers every purchase as unpaid, through the message the
// plug-in sends back (payResult). Only a test's own call to Answer may say paid.
using UnityEngine;

public static class Billing {

    public static void Pay (GameObject receiver, int payIndex) {
        Answer (receiver, payIndex, false);
    }

    public static void Answer (GameObject receiver, int payIndex, bool paid) {
        receiver.SendMessage ("payResult", "{\"result\":" + (paid ? "true" : "false")
            + ",\"failReason\":\"" + (paid ? "" : "billing is not available") + "\",\"payIndex\":" + payIndex + "}");
    }
}
