/*
 * Help dialog with no behaviour of its own beyond the Dialog base class.
 */
using UnityEngine;

public class HelpDialog : Dialog
{
}
