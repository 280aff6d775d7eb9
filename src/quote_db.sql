-- Schéma de quote_db, utilisé par QuoteServiceLocal
CREATE TABLE IF NOT EXISTS Quote (
    id SERIAL PRIMARY KEY,
    content TEXT,
    langue TEXT,
    reason TEXT,
    id_source TEXT,
    id_caracter TEXT,
    id_user_verif INTEGER,
    img_path TEXT,
    is_valid BOOLEAN NOT NULL DEFAULT false
);
