namespace POSMySQL.POSControl
{
}
