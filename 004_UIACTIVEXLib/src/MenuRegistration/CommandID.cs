namespace MenuRegistration
{
    public enum CommandID
    {
        New = 1, // New command
        Edit = 2, // Edit command
        Delete = 3, // Delete command
        View = 4,
        Separator = 5, // Seperator entry
        USER_MENU = 10, // Start User Menu here

    }
}
