#!/usr/bin/env bash
# Démarre PostgreSQL sur localhost:5432 et prépare quote_db (rôle quote_admin, schéma src/quote_db.sql).
set -e
cd "$(dirname "$0")"
if ! command -v pg_ctlcluster > /dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
if ! pg_isready -q -h localhost -p 5432; then
  # Un serveur arrêté brutalement laisse son verrou de socket, qui empêche le démarrage.
  rm -f /var/run/postgresql/.s.PGSQL.5432.lock
  pg_ctlcluster 15 main start
fi
sql() { runuser -u postgres -- psql -qtAc "$1"; }
sql "SELECT 1 FROM pg_roles WHERE rolname = 'quote_admin'" | grep -q 1 ||
  sql "CREATE ROLE quote_admin LOGIN PASSWORD '<password>'"
sql "SELECT 1 FROM pg_database WHERE datname = 'quote_db'" | grep -q 1 ||
  sql "CREATE DATABASE quote_db OWNER quote_admin"
PGPASSWORD='<password>' PGOPTIONS='-c client_min_messages=warning' psql -q -h localhost -U quote_admin -d quote_db -f src/quote_db.sql
