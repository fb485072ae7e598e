/*
 * Predicate that maps a connection's details to a true or false answer.
 */
using pXJTG34JtFgqGy3Ilvc;
namespace ConnectionFilters;

internal delegate bool ConnectionFilter(ConnectionDetails connectionInfo);
