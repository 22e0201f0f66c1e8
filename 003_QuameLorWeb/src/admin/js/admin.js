// The admin pages' script, loaded by admin_page.master.
